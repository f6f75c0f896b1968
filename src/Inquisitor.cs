using UnityEngine;
using System.Collections.Generic;

public class Inquisitor : cfxNotificationIntegratedReceiver {
	
	public List<GameObject> foundObjects;		// Declare a list of GameObjects to store the query results
	private bool hasRun=false;					// Declare a boolean so we only call the query once
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// The query runs in the first Update rather than Start, so other objects have finished
		// their Start first.
		if(!hasRun)											// If we haven't called the query...
		{
			List<object> retObjects = runQuery("RoleCall");	// Call the query
			foreach(object anObject in retObjects)			// For each object in the return object list...
			{
															// Add it to our GameObject list as a GameObject (query results return objects)
				foundObjects.Add(anObject as GameObject);
			}

			Debug.Log("Found and connected to "+retObjects.Count+" Objects from Query Result");
				// Log the number of query results we got.
			hasRun=true;									// Mark ourselves as having called the query.
		}
	}
}
