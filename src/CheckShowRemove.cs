/*
 * Keeps its object across scene loads and holds isShowRemove, which starts at 0.
 */
using UnityEngine;
using Core.Model;

public class CheckShowRemove : Singleton<CheckShowRemove> {

	public int isShowRemove = 0;

	void Start() {
		DontDestroyOnLoad (gameObject);
	}
}
