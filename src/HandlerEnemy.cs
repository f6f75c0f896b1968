/*
 * Runs an enemy's skill casting and attack resolution by driving the sibling EnemyView component.
 * HandlerSkill starts a cast by playing a sound, switching on hand effects and skill flags, and
 * then queuing attack animations through a coroutine. The Spine animation state raises named
 * events during those animations. HandleEvent turns each event into a skill action whose spawn
 * point depends on the enemy's ID, or into a health regen. The "to_idle" event clears the isSkill,
 * isChange and isUseSkillSpecial flags, and MoveNormal checks isSkill after a move, so the flags
 * tie casting, attacks and movement together. Start must run before the other methods, because it
 * caches enemyView and subscribes to the events.
 */
using System.Collections;
using System.Collections.Generic;
using Spine.Unity;
using Spine;
using UnityEngine;
using DG.Tweening;
using Mad.SCore;

/// <summary>
/// Expects an EnemyView on the same GameObject whose skeleton raises the Spine events named in
/// HandleEvent.
/// </summary>
public class HandlerEnemy : MonoBehaviour
{
    //Properties
    private EnemyView enemyView;
    //Function

    void Start()
    {
        // Cached once here; HandlerSkill, HandleEvent and MoveNormal all dereference it without
        // checking for null.
        enemyView = gameObject.GetComponent<EnemyView>();
        // Subscribing here means every named event raised by this skeleton's animations reaches
        // HandleEvent for the lifetime of the component.
        enemyView.skeleton.state.Event += HandleEvent; //attack event to set
    }

    /// <summary>
    /// The index selects which of three skill casts to start; an index outside 0 to 2 does nothing
    /// at all.
    /// </summary>
    public void HandlerSkill(int index)
    {
        Enemy enemy = enemyView.enemy;
        switch (index)
        {
            case 0:
                {
                    enemyView.gameView.gameManager.soundEffectEnemy.PlaySound((int) DefineValue.eNameSEnemy.SE_BOSS_SKILL);

                    // This tests enemy.id, while other branches test enemyView.ID; the two are
                    // read from different objects.
                    if (enemyView.enemy.id == 25)
                    { //boss khotumot
                        enemyView.ChangeAnimation(5, true); //cast skill

                        // Switches on the first child of the hand and camera-shake objects; the
                        // "to_idle" event later switches the camera-shake child off again.
                        enemyView.posCenterHand.transform.GetChild(0).gameObject.SetActive(true);
                        enemyView.camShake.transform.GetChild(0).gameObject.SetActive(true);

                        // Waits 1.0 s, then plays animation index 4 once without looping.
                        StartCoroutine(IEDeplayChangeAnim(1.0f, 4, 1));
                    }
                    else
                    {
                        // isSkill stays true until "to_idle" arrives, which stops MoveNormal from
                        // changing the animation in the meantime.
                        enemyView.isUseSkillSpecial = true;
                        enemyView.isSkill = true;
                        enemyView.ActiveEffHand(true);
                        StartCoroutine(IEDeplayChangeAnim(1.0f, 4, 1));
                    }
                    break;
                }
            case 1:
                {
                    enemyView.gameView.gameManager.soundEffectEnemy.PlaySound((int) DefineValue.eNameSEnemy.SE_BOSS_SKILL);
                    if (enemyView.ID == 1)
                    { //unit khungcau
                        enemyView.isUseSkillSpecial = true;
                    }

                    // Uses the second skill in the list, so enemies cast with index 1 need at
                    // least two skills.
                    Skill skill = enemy.lstSkill[1];
                    enemyView.isSkill = true;
                    enemyView.ActiveEffHand(true);

                    // Repeats animation 6 CountAction times, 0.6 s apart after a 1.0 s delay; with
                    // CountAction 3 it starts at 1.0 s, 1.6 s and 2.2 s, and each play can raise
                    // its own attack event.
                    StartCoroutine(IEDeplayChangeAnim(1.0f, 6, skill.coreSkill.CountAction));
                    break;
                }
            case 2:
                {
                    enemyView.gameView.gameManager.soundEffectEnemy.PlaySound((int) DefineValue.eNameSEnemy.SE_BOSS_SKILL);
                    enemyView.ChangeAnimation(5, true);
                    enemyView.ActiveEffHand(true); //turn on eff hand

                    if (enemyView.ID == 4 || enemyView.ID == 16)
                    {
                        // Switches on the second hand-effect child; the "attack_3" event switches
                        // it off again for the same IDs.
                        enemyView.posCenterHand.transform.GetChild(1).gameObject.SetActive(true);
                    }

                    if (enemyView.ID == 17)
                    { //unit hydra 3
                        enemyView.eff_skill_boss.SetActive(true);
                    }

                    enemyView.isUseSkillSpecial = true;
                    // A shorter 0.5 s delay than the other casts before animation 7 plays once.
                    StartCoroutine(IEDeplayChangeAnim(0.5f, 7, 1));
                    break;
                }
        }
    }

    /// <summary>
    /// Plays idAnim countAction times with 0.6 s between plays; a countAction of zero or less only
    /// waits the first delay.
    /// </summary>
    IEnumerator IEDeplayChangeAnim(float t, int idAnim, int countAction)
    {
        yield return new WaitForSeconds(t);
        for (int i = 0; i < countAction; i++)
        {
            enemyView.ChangeAnimation(idAnim, false);
            yield return new WaitForSeconds(0.6f);
        }
    }

    /// <summary>
    /// Only the event names tested below have any effect; any other name is ignored.
    /// </summary>
    void HandleEvent(TrackEntry entry, Spine.Event e)
    {
        Enemy enemy = enemyView.enemy;
        //Correspond to event set in Spine of the monster
        if (e.Data.Name == "to_idle")
        {
            // "to_idle" matches no case in the switch below, so this reset block is all that runs
            // for it.
            enemyView.camShake.transform.GetChild(0).gameObject.SetActive(false);
            enemyView.ChangeAnimation(1, true);
            enemyView.ActiveEffHand(false);

            // isUseSkillSpecial ends up false either way.
            if (enemyView.isUseSkillSpecial)
            {
                enemyView.isUseSkillSpecial = false;
            }
            enemyView.isChange = false;
            enemyView.isSkill = false;
        }
        switch (e.Data.Name)
        {
            case "attack_1":
                {
                    // attack_1 always uses the first skill in the enemy's list.
                    Skill skill = enemy.lstSkill[0];
                    Vector3 posTemp = Vector3.zero;

                    if (enemyView.enemy.id == 10)
                    { //unit anmatcuc
                        enemyView.camShake.ShakeCamera(6, 2);

                        // The spawn point is an offset from the hand centre; with the hand at (3,
                        // 1) this gives (0.5, 0.7, 0).
                        posTemp = new Vector3(enemyView.posCenterHand.transform.position.x - 2.5f, enemyView.posCenterHand.transform.position.y - 0.3f, 0);
                    }
                    else if (enemyView.enemy.id == 16)
                    {
                        posTemp = new Vector3(enemyView.posCenterHand.transform.position.x - 2.2f, enemyView.posCenterHand.transform.position.y + 0.5f, 0);
                    }
                    else if (enemyView.ID == 21)
                    {
                        posTemp = new Vector3(enemyView.posHandSkill.transform.position.x - 1.0f, enemyView.posHandSkill.transform.position.y + 0.3f, 0);
                    }
                    else
                    {
                        // Enemies without their own offset spawn the skill exactly at the skill
                        // hand.
                        posTemp = enemyView.posHandSkill.transform.position;
                    }

                    enemyView.gameView.gameManager.soundEffectEnemy.PlaySound((int) DefineValue.eNameSEnemy.SE_BOSS_ATTACK);
                    enemyView.gameView.gameManager.voiceEnemy.PlaySound((int)DefineValue.eNameVoiceUnit.VOICE_BOSS_ATTACK);
                    enemyView.gameView.gameManager.soundEffectEnemy.PlaySound((int) DefineValue.eNameSEnemy.SE_BOSS_ATTACK); //sound


                    // The skill's own data supplies the index, travel time and repeat count; the
                    // position is the only value this method works out.
                    enemyView.gameView.actionSkill.ActionSkillBoss(enemy.id, skill.coreSkill.IndexSkill, posTemp, skill.coreSkill.TimeDir, skill.coreSkill.CountAction);
                    break;
                }
            case "attack_2":
                {
                    Skill skill = enemy.lstSkill[1];
                    enemyView.gameView.gameManager.soundEffectEnemy.PlaySound((int) DefineValue.eNameSEnemy.SE_BOSS2_ATTACK); //sound
                    enemyView.gameView.gameManager.voiceEnemy.PlaySound((int)DefineValue.eNameVoiceUnit.VOICE_BOSS_ATTACK);

                    Vector3 posTemp = Vector3.zero;
                    if (enemyView.ID == 17 || enemyView.ID == 22)
                    { //unit hydra3 & kraken
                        posTemp = enemyView.posCenterHand.transform.position;
                    }
                    else if (enemyView.ID == 18 || enemyView.ID == 20)
                    { //rong vang hoac azula
                        // Spawns 8 units above the camera's centre at x = 0, independent of where
                        // the enemy stands.
                        posTemp = new Vector3(0, Camera.main.transform.position.y + 8, 0);
                    }
                    else
                    {
                        posTemp = enemyView.posHandSkill.transform.position;
                    }

                    // posDown stays 0 unless the skill is in group 2 and the enemy has one of the
                    // IDs listed below.
                    int posDown = 0;
                    // For group 1, ActionSkillBoss fires here and ActionSkillBoss_Down still fires
                    // after the branch, so both actions run.
                    if (skill.coreSkill.idGroup == 1)
                    {
                        enemyView.gameView.actionSkill.ActionSkillBoss(enemy.id, skill.coreSkill.IndexSkill, posTemp, skill.coreSkill.TimeDir, skill.coreSkill.CountAction);
                    }
                    else if (skill.coreSkill.idGroup == 2)
                    {
                        if (enemyView.ID == 20 || enemyView.ID == 18)
                        { //rong vang hoac azula
                            posDown = 6;
                        }
                        else if (enemyView.ID == 22)
                        { //boss kraken
                            posDown = 4;
                        }
                    }

                    // Runs for every idGroup value; group 2 differs only through posDown, which is
                    // 6 for IDs 18 and 20, 4 for ID 22 and 0 otherwise.
                    enemyView.gameView.actionSkill.ActionSkillBoss_Down(skill.coreSkill.IndexSkill, skill.coreSkill.TimeDelay, posDown, posTemp);
                    break;
                }
            case "attack_3":
                {
                    // attack_3 reads the third skill, so the enemy's skill list needs at least
                    // three entries.
                    Skill skill = enemy.lstSkill[2];
                    Vector3 posTemp = Vector3.zero;

                    if (enemyView.ID == 2 || enemyView.ID == 11 || enemyView.ID == 12)
                    {
                        posTemp = new Vector3(enemyView.posCenterHand.transform.position.x, enemyView.posCenterHand.transform.position.y, 0);
                    }
                    else if (enemyView.ID == 5)
                    { //unit maygiap
                        posTemp = new Vector3(enemyView.posCenterHand.transform.position.x - 1.6f, enemyView.posCenterHand.transform.position.y + 0.5f, 0);
                    }
                    else if (enemyView.ID == 9)
                    {
                        posTemp = new Vector3(enemyView.posCenterHand.transform.position.x - 0.4f, enemyView.posCenterHand.transform.position.y + 0.6f, 0);
                    }
                    else if (enemyView.ID == 15)
                    {
                        posTemp = new Vector3(enemyView.posCenterHand.transform.position.x - 1.48f, enemyView.posCenterHand.transform.position.y - 0.6f, 0);
                    }
                    else if (enemyView.ID == 17)
                    {
                        posTemp = new Vector3(enemyView.posHandSkill.transform.position.x - 1.48f, enemyView.posHandSkill.transform.position.y - 0.6f, 0);
                    }
                    else if (enemyView.ID == 22)
                    {
                        // For ID 22 the skill starts from the boss effect object rather than from
                        // a hand.
                        posTemp = enemyView.eff_skill_boss.transform.position;
                    }
                    else
                    {
                        posTemp = new Vector3(enemyView.posCenterHand.transform.position.x - 1.48f, enemyView.posCenterHand.transform.position.y, 0);
                    }

                    // Undoes the effects that HandlerSkill index 2 switched on for these IDs, so
                    // they end when the attack lands.
                    if (enemyView.ID == 4 || enemyView.ID == 16)
                    {
                        enemyView.posCenterHand.transform.GetChild(1).gameObject.SetActive(false);
                    }

                    if (enemyView.ID == 17)
                    {
                        enemyView.eff_skill_boss.SetActive(false);
                    }

                    enemyView.gameView.gameManager.soundEffectEnemy.PlaySound((int) DefineValue.eNameSEnemy.SE_BOSS3_ATTACK);

                    // Only groups 1 and 3 launch an action; for any other group this event just
                    // plays the sound.
                    if (skill.coreSkill.idGroup == 1)
                    {
                        enemyView.gameView.actionSkill.ActionSkillBoss(enemy.id, skill.coreSkill.IndexSkill, posTemp, skill.coreSkill.TimeDir, skill.coreSkill.CountAction);
                    }
                    else if (skill.coreSkill.idGroup == 3)
                    {
                        // Group 3 passes two points, the hand centre and the boss effect, rather
                        // than a single spawn position.
                        enemyView.gameView.actionSkill.ActionSkill_BossPoints(skill.coreSkill.IndexSkill, enemyView.posCenterHand.transform.position, enemyView.eff_skill_boss.transform.position);
                    }

                    break;
                }
            case "to_regenhealth":
                {
                    // The effect appears 1 unit below the enemy's pivot and is destroyed after 1.0
                    // s.
                    Vector3 pos = new Vector3(transform.position.x, transform.position.y - 1, 0);
                    GameObject effPre = Instantiate(enemyView.gameView.actionSkill.eff_RegenHealth, pos, Quaternion.identity);
                    enemyView.gameView.gameManager.soundEffectEnemy.PlaySound((int) DefineValue.eNameSEnemy.SE_BOSS3_ATTACK); //sound
                    Destroy(effPre, 1.0f);

                    Skill skill = enemy.lstSkill[0]; //index 0 
                    // The heal amount is the first skill's Dame value, truncated by the int cast:
                    // 35.7 heals 35.
                    int heath = (int) skill.coreSkill.Dame;
                    enemyView.heath += heath;
                    // Clamps at healthDefault: with 80 health, a 35 heal and a default of 100, the
                    // result is 100, not 115.
                    if (enemyView.heath >= enemyView.healthDefault)
                    {
                        enemyView.heath = enemyView.healthDefault;
                    }

                    break;
                }
        }
    }

    /// <summary>
    /// Tweens the enemy's transform to posDir over 0.3 s at constant speed.
    /// </summary>
    public void MoveNormal(Vector3 posDir)
    {
        enemyView.trans.DOMove(posDir, 0.3f).SetEase(Ease.Linear).OnComplete(() =>
        {
            // A skill that started during the move keeps its animation; the flags are left for
            // "to_idle" to reset.
            if (enemyView.isSkill)
            {
                return;
            }

            enemyView.isChange = false;
            // Animation 0 is chosen only when the final y exactly equals the first enemy slot's y;
            // any other y picks animation 1.
            enemyView.ChangeAnimation(enemyView.trans.position.y != enemyView.gameView.lstPosEnemy[0].y ? 1 : 0, true);
        });
    }
}
