/*
 * Holds the loading image and a static game-state event. DoFadeInOnClearStage shows the image,
 * then uses DOTween to fade its alpha to 1 over one second.
 */
using GamePlay;
using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace Gameplay
{
    public class GameStateManager : MonoBehaviour
    {
        public Image imageLoading;
        [HideInInspector]
        public GameObject mainCharacter;

        private DateTime startMoment;
        

        public delegate void GameStateChanged(GamePlay.GameStates gameState);
        public static event GameStateChanged gameStateChanged;

        public delegate void SpeedyChanged(float factor, bool baseSpeed);
        

        public void DoFadeInOnClearStage()
        {
            imageLoading.gameObject.SetActive(true);
            imageLoading.DOFade(1, 1);
        }
    }
}
