/*
 * A pet that, once StartAttack names an enemy, moves toward that enemy's pet anchor on each
 * physics step. After 10 seconds it plays its attack animation _timesAttack times. StartSkill
 * spawns a skill object whose damage scales with the enemy's maximum mana, and BackIdle returns
 * the pet to idle.
 */
using Core.Model;
using System.Collections;
using UnityEngine;

public class PetAction : MonoBehaviour
{
    [SerializeField]
    float _timesAttack, _timeRepeatAttack, _timeDestroySkill;

    [SerializeField]
    int idSkill;

    Transform posEnemy;
    bool isStarted;

    [SerializeField]
    Transform posStart_Skill;

    GameView gameView;
    [SerializeField]
    Animator anim;

    public string str_Idle, str_Attack;
    [SerializeField]
    AudioSource audioSource;

    void Start()
    {
        gameView = GameView.instance;
    }

    public void StartAttack(EnemyView ene)
    {
        // Reading the instance again here sets the reference even if this runs before Start.
        gameView = GameView.instance;
        if(gameView.obj_LstEnemy.transform.GetChild(0).gameObject != null)
        {
            posEnemy = ene.pos_Pet;
        }
        isStarted = true;
        StartCoroutine(StartChange());
    }

    IEnumerator StartChange()
    {
        yield return new WaitForSeconds(10);
        int count = 0;
        while(count < _timesAttack)
        {
            anim.Play(str_Attack);
            count++;
            yield return new WaitForSeconds(_timeRepeatAttack);
        }
    }

    public void StartSkill()
    {
        SoundManager.PlaySound(audioSource);
        GameObject skill = Instantiate(gameView.actionSkill.lstSkillEnemy1[idSkill]);
        skill.transform.position = posStart_Skill.position;
        IGetDamages getDamage = skill.GetComponent<IGetDamages>();
        // Damage is EN_dameSkill3 percent of maxManaEnemy. For example, 50 and 200 give 100.
        float _dame = gameView.EN_dameSkill3 * 0.01f * gameView.maxManaEnemy;
        if(getDamage != null)
        {
            getDamage.GetDame(_dame);
        }
        Destroy(skill, _timeDestroySkill);
    }

    private void FixedUpdate()
    {
        if(gameView.obj_LstEnemy.transform.childCount > 0 && isStarted)
        {
            // Inside FixedUpdate, Time.deltaTime returns the fixed step, so the pet moves 6 units
            // per second. It moves only while the enemy list has children.
            transform.position = Vector3.MoveTowards(transform.position, posEnemy.position, 6 * Time.deltaTime);
        }
    }

    public void BackIdle()
    {
        anim.Play(str_Idle);
    }
}
