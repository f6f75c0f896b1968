/*
 * Paces an enemy through EnemyView: InitMove and InitAttack each add the frame's deltaTime to
 * their own timer and, once it exceeds nextMove or attackRate, trigger a move or an attack and
 * reset that timer to zero, so the timers only advance while these methods are called.
 */
using UnityEngine;

public class AIStates : MonoBehaviour
{
    private EnemyView _enemyView;
    [HideInInspector]
    public float _nrmTimer, _atTimer;


    private void Start()
    {
        _enemyView = GetComponent<EnemyView>();
    }

    public static int random_except_list(Vector3[] lst, int idnotex)
    {
        int i = Random.Range(0, lst.Length);
        while (i.Equals(idnotex))
        {
            i = Random.Range(0, lst.Length);
        }

        return i;
    }

    public void InitMove()
    {
        _nrmTimer += Time.deltaTime;

        if (_nrmTimer > _enemyView.nextMove)
        {
            // Picks a position index other than the current one, so each move sends the enemy to a
            // different spot.
            int i = random_except_list(_enemyView.gameView.lstPosEnemy , _enemyView.indexPosChange);
            _enemyView.indexPosChange = i;
            _enemyView.Move(i); 
            _nrmTimer = 0;
        }
    }

    public void InitAttack()
    {
        _atTimer += Time.deltaTime;
        if (_atTimer > _enemyView.attackRate)
        {
            _enemyView.SetAttack();
            _atTimer = 0;
        }
    }

}
