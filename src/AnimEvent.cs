/*
 * Callbacks for an animated object: each public method switches the attached Animator to a resting
 * state, hides the object, or plays its AudioSource. The start-animation callback also launches
 * the match.
 */
using UnityEngine;
using UnityEngine.UI;

public class AnimEvent : MonoBehaviour
{
    GameManager _gameManager;
    GameView _gameView;

    /// <summary>
    /// Caches the scene singletons, so GameManager and GameView must set their instance fields
    /// before this Awake runs.
    /// </summary>
    private void Awake()
    {
        if (_gameManager == null)
        {
            _gameManager = GameManager.instance;
        }

        if (_gameView == null)
        {
            _gameView = GameView.instance;
        }
    }

    public void EndStartAnim()
    {
        _gameManager.formTitle.Close();
        GetComponent<Animator>().Play("IdleTitle");

        _gameManager.isStartGaming = true;

        // Only children whose Wave is 1 get InitMove here.
        for (int i = 0; i < _gameView.obj_LstEnemy.transform.childCount; i++)
        {
            if (_gameView.obj_LstEnemy.transform.GetChild(i).GetComponent<EnemyView>().Wave == 1)
            {
                _gameView.obj_LstEnemy.transform.GetChild(i).GetComponent<AIStates>().InitMove();
            }
        }
    }

    public void EndScaleHitCombo()
    {
        GetComponent<Animator>().Play("hitdefault");
    }

    public void EndDecGold()
    {
        GetComponent<Animator>().Play("DecGoldDefault");
        this.gameObject.SetActive(false);
    }

    public void VoiceStart()
    {
        Core.Model.SoundManager.PlaySound(GetComponent<AudioSource>());
    }
}
