// Stand-in for the I2 MiniGames plug-in's wheel (I2.MiniGames.MiniGame_Controller): a round spins
// for spinTime, then picks one of the slots at random and hands it on, as the scene's wheel does,
// through onPlaying (true, then false) and onReward.
using System.Collections;
using UnityEngine;
using UnityEngine.Events;

namespace I2.MiniGames
{
    public class MiniGame_Controller : MonoBehaviour
    {
        public int slots = 8;
        public float spinTime = 3f;
        public UnityEvent<bool> onPlaying = new UnityEvent<bool>();
        public UnityEvent<int> onReward = new UnityEvent<int>();

        public void ValidateRound() { StartCoroutine(Spin()); }

        IEnumerator Spin()
        {
            onPlaying.Invoke(true);
            yield return new WaitForSeconds(spinTime);
            int slot = Random.Range(0, slots);
            Debug.Log("Wheel stopped on slot " + slot);
            onPlaying.Invoke(false);
            onReward.Invoke(slot);
        }
    }
}
