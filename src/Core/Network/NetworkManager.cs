/*
 * A persistent singleton that checks connectivity with a web request every two minutes. It stores
 * whether the last request had no error and pushes that state to every registered IObserver
 * through Notify. Observers are kept in a list, so adding the same one twice notifies it twice.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Core.Model;

namespace Core.Network
{
		public class NetworkManager : Singleton<NetworkManager>, INetwork
		{
				private	bool					isConnected;
				private	List<IObserver>			listObsever = new List<IObserver> ();
				/// <summary>
				/// The timestamp is counted in minutes since the Unix epoch and taken at
				/// construction, so the first check comes two minutes after creation, not at
				/// startup. Jan1st1970 is static and is set before this instance field despite
				/// appearing later.
				/// </summary>
				private double 		timeSave = (DateTime.UtcNow - Jan1st1970).TotalMinutes;
				private static readonly DateTime Jan1st1970 = new DateTime 
				(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

				public NetworkManager ()
				{
				}

				private void Start ()
				{
						DontDestroyOnLoad (gameObject);

						if (listObsever == null) {
								listObsever = new List<IObserver> ();
						}
				}


				private void Update ()
				{
						// If timeSave is 1000.0, a check fires once the clock reaches 1002.0.
						// timeSave is reset before the coroutine starts, so a request still
						// pending does not start another on every frame.
						if ((DateTime.UtcNow - Jan1st1970).TotalMinutes - timeSave >= 2) {
								timeSave = (DateTime.UtcNow - Jan1st1970).TotalMinutes;
								StartCoroutine (CheckConnection ());
						}
				}

				/// <summary>
				/// The request runs across frames, so the game does not wait for it. Any error counts
				/// as disconnected. Observers are notified after every check, even when the state did
				/// not change.
				/// </summary>
				IEnumerator CheckConnection()
				{
					
					WWW httpConnect = new WWW ("http://www.google.com");
					yield return httpConnect;
					isConnected = string.IsNullOrEmpty (httpConnect.error);
					httpConnect.Dispose ();

					NotifyObsever ();
				}

				public bool IsConnected ()
				{
						return isConnected;
				}

				public void ClearObSever ()
				{
						listObsever.Clear ();
				}

				public void RegisterObsever (IObserver obsever)
				{
						listObsever.Add (obsever);
				}

				public void UnRegisterObsever (IObserver obsever)
				{
						listObsever.Remove (obsever);
				}

				public void NotifyObsever ()
				{
						for (int i = 0; i < listObsever.Count; i++)
								listObsever [i].Notify (isConnected);
			
				}

		}
}
