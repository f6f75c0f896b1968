/*
 * Plays the DOTween animations with id "Next" when Next is called.
 */
using UnityEngine;
using DG.Tweening;

public class TestingShop : MonoBehaviour {
    public DOTweenAnimation tweenNext; 
	// Use this for initialization
	void Start () {
		
	}

    public void Next() {
        tweenNext.DOPlayById("Next");
    }
}
