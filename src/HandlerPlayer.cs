/*
 * Runs the player's combat loop in a Unity scene animated with Spine. HandlerPlayer works in two
 * phases. First, HandlerSkill takes a numbered request, checks the busy flags and mana, starts an
 * animation, sets flags and spends mana. Then the Spine events subscribed in Start come back
 * through HandleEvent, which fires projectiles, plays sounds and clears the flags on "to_idle" so
 * the next request is accepted. ListSound and ListVoice are audio singletons used by the sound
 * helpers. LoadSceneManager keeps one object alive across scene loads, and PetController cycles a
 * UI pet that throws random items.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using DragonWarrior2.DataObject;
using Core.Model;
using Core.Util;
using Spine;
using Spine.Unity;
/// <summary>
/// sendNotification is not declared here, so it comes from the base class. It broadcasts
/// "changemana" and "changehealth" after this class changes mana or health.
/// </summary>
public class HandlerPlayer : cfxNotificationIntegratedReceiver {
	private GameView gameView;
	private PlayerView playerView;
	/// <summary>
	/// Only filled from GameManager.instance in Start when nothing has already set it.
	/// </summary>
	private GameManager _gameManager;

	[Header("DAME SKILLS")]
	[Space(10)]
	public float dameSkillMuti;
	/// <summary>
	/// Mana cost base for request 2. It is multiplied by 1.4 raised to (levelTransform + 1), then
	/// by multimana. For example, 10 at level 0 gives 14.
	/// </summary>
	public float dameSkillSingle;
	/// <summary>
	/// Percentage of MaxManaPL needed for request 1. For example, 25 with MaxManaPL 400 requires
	/// 100 mana.
	/// </summary>
	public float dameSkillSpecial1;
	/// <summary>
	/// Percentage of MaxManaPL both required and spent by request 4.
	/// </summary>
	public float dameSkillSpecial2;
	public float dameSkillMelee;
	/// <summary>
	/// Percentage of MaxManaPL required by request 7. The amount spent is also scaled by the
	/// skill's multimana.
	/// </summary>
	public float dameSkillSpecial3;

	/// <summary>
	/// HandlerSkill, HandleEvent and every coroutine read playerView and gameView set here, so none
	/// of them can run before Start.
	/// </summary>
	void Start () {
		if(_gameManager == null) {
			_gameManager = GameManager.instance;
		}
		playerView = gameObject.GetComponent<PlayerView>();
		gameView = playerView.gameView;
        playerView.skeletonAnimation.state.Event += HandleEvent;
	}

	/// <summary>
	/// Dispatches on the Spine event name. The fresh Skill assigned above is replaced in each
	/// attack branch by the matching entry of hero.lstSkill.
	/// </summary>
	void HandleEvent (TrackEntry entry, Spine.Event e) {
		Character hero = gameView.character;
		Skill skill = new Skill();
		switch(e.Data.Name) {
			// End of any action. It clears every busy flag so HandlerSkill accepts requests again,
			// restores the time scale lowered by slow motion, and re-enables the collider that
			// specials and transforms turn off.
			case "to_idle":
				playerView.camShake.transform.GetChild(0).gameObject.SetActive(false);
				playerView.ControllerEff(false,false,false,false);
				gameView.isSkill = false;
				playerView.isAttackMelee = false;
				playerView.isSpecialSkill = false;
				playerView.isNormalSkill = false;
				playerView.eff_TuSkill.SetActive(false);
				gameView.eventAnimator.OnCompleteEff();
				if(!playerView.capsulecoll.enabled) {
					playerView.capsulecoll.enabled = true;
				}
				if(Time.timeScale != 1) {
					Time.timeScale = 1;
				}
				playerView.ControlCollision(false,false,false,false);
				playerView.ChangeAnimation(1, true);
				// Only cleared here once the level is above 0. The level-0 transform of character
				// 0 is finished by IEInsObj on the replacement player instead.
				if(playerView.isTransform && playerView.levelTransform > 0) {
					playerView.isTransform = false;
				}
			break;
			case "tu_skill":
				gameView.isSkill = true;
			break;
			// Basic skill from lstSkill[0]. It spawns one unit to the right of the hand centre,
			// rotated by the angle from AngleSkill.
			case "attack_1":
				skill = hero.lstSkill[0];
				int angle = playerView.AngleSkill();
				playerView.camShake.ShakeCamera(6,2);
				Utils.SetActiveObject(playerView.eff_VanNC, false);
				// Character 2 keeps its charge effect visible during this attack.
				if(gameView.character.id != 2) {
					playerView.eff_TuSkill.SetActive(false);
				}
				HandlerSoundSkill(gameView.character.id, 1);

				Vector3 posCenter = playerView.posCenterHand.transform.position;
				Vector3 posStart = new Vector3(posCenter.x + 1, posCenter.y, 0);
				playerView.actionSkill.ActionSkillRotation(gameView.character.id  ,0, posStart, skill.coreSkill.posEnd, skill.coreSkill.timeDelay, skill.coreSkill.timeDir, skill.coreSkill.countAction, skill.coreSkill.dame, skill.coreSkill.canMove, angle);
			break;
			// Uses lstSkill[2] with projectile slot 2 and flattens the spawn point's z to 0.
			// attack_2 below uses lstSkill[1] with slot 1 and the raw hand position. Both play
			// skill sound 3.
			case "attack_3":
				skill = hero.lstSkill[2];
				HandlerSoundSkill(gameView.character.id, 3);
				playerView.eff_HandR.SetActive(true);
				playerView.actionSkill.ActionSkill1(gameView.character.id, 2, new Vector3(playerView.posHandSkill.transform.position.x, playerView.posHandSkill.transform.position.y,0), skill.coreSkill.posEnd, skill.coreSkill.timeDelay, skill.coreSkill.timeDir, skill.coreSkill.countAction, skill.coreSkill.dame, skill.coreSkill.canMove);
			break;
			case "attack_2":
				skill = hero.lstSkill[1];
				HandlerSoundSkill(gameView.character.id, 3);
				playerView.eff_HandR.SetActive(true);
				playerView.actionSkill.ActionSkill1(gameView.character.id, 1, playerView.posHandSkill.transform.position, skill.coreSkill.posEnd, skill.coreSkill.timeDelay, skill.coreSkill.timeDir, skill.coreSkill.countAction, skill.coreSkill.dame, skill.coreSkill.canMove);
			break;
			// Release of the charged skill object. The target is the first child of the enemy
			// list, or lstPosEnemy[1] when that is null.
			case "attack_skill_more":
				GameObject eff;
				GameObject takeMonObj = gameView.obj_LstEnemy.transform.GetChild(0).gameObject;
				if(gameView.img_Vegeta.gameObject.activeInHierarchy) {
					gameView.img_Vegeta.gameObject.SetActive(false);
				}

				Vector3 posMon;
				if(takeMonObj != null) {
					posMon = takeMonObj.transform.position;
				}
				else posMon = gameView.lstPosEnemy[1]; 

				if(gameView.character.id == 2) {
					HandlerSoundSkill(gameView.character.id, 6);
				}
				
				// The skill object is expected to have at least three children: 0 and 2 are
				// hidden, and child 1 is launched toward the target and scaled up.
				if(playerView.skill != null) {
					playerView.skill.transform.GetChild(0).gameObject.SetActive(false);
					playerView.skill.transform.GetChild(2).gameObject.SetActive(false);
					playerView.skill.transform.GetChild(1).GetComponent<KiBlastSkill>().StartMove(posMon);
					playerView.skill.transform.GetChild(1).GetComponent<KiBlastSkill>().ScaleObject();
					playerView.camShake.ShakeCamera(20, 2);
				}
			break;
			// Release of request 4. For characters other than 2 it launches child 2 of the skill
			// object with a light shake. Character 2 instead gets a heavy shake (40 vs 4), loses
			// obj_tu, and spawns lstSkillVegeta[5] at posSkillKi for one second.
			case "attack_4":
				HandlerSoundSkill(gameView.character.id, 5);
				takeMonObj = gameView.obj_LstEnemy.transform.GetChild(0).gameObject;

				if(gameView.img_Goku.gameObject.activeInHierarchy) {
					gameView.img_Goku.gameObject.SetActive(false);
				}
				if(takeMonObj != null) {
					posMon = takeMonObj.transform.position;
				}
				else posMon = gameView.lstPosEnemy[1]; 
				if(gameView.character.id != 2) {
					
					if(playerView.skill != null) {
						playerView.skill.transform.GetChild(0).gameObject.SetActive(false);
						playerView.skill.transform.GetChild(2).GetComponent<KiBlastSkill>().StartMove(posMon);
					}
					playerView.camShake.ShakeCamera(4, 2);
				} else {
					
					playerView.camShake.ShakeCamera(40, 2);
					if(gameView.obj_tu != null) {
						Destroy(gameView.obj_tu.gameObject);
					}
					eff = Instantiate(gameView.actionSkill.lstSkillVegeta[5], playerView.posSkillKi.transform.position, Quaternion.identity);
					Destroy(eff, 1);
				}
			break;
			// If the player was hit, plays the one-shot animation 9 with the last two collision
			// flags on. Otherwise it falls back to the looping animation 0.
			case "change_melee_2":
				if(gameView.isHitted) {
						playerView.ControlCollision(false,false,true,true);
					 	playerView.ChangeAnimation(9,false);
				}
				else playerView.ChangeAnimation(0,true);
			break;
			// During a special skill, animation 10 always plays with all collisions on. Otherwise
			// it plays only when hit, and the time scale is reset to 1 in both sub-cases.
			case "change_melee_3":
				if(!playerView.isSpecialSkill) {
					if(gameView.isHitted) {
						Time.timeScale = 1;
						playerView.ControlCollision(true,true,true,true);
						playerView.ChangeAnimation(10, false);
					}
					else {
						Time.timeScale = 1;
						playerView.ChangeAnimation(0,true);
					}
				}
				else {
					playerView.ChangeAnimation(10, false);
					playerView.ControlCollision(true,true,true,true);
				}
			break;
			// Fired by animation 11, which HandlerSkill case 6 starts after already raising
			// levelTransform. The values read here are therefore the new level.
			case "transform":
				HandlerSoundSkill(gameView.character.id, 4);
				switch(gameView.character.id) {
					// Characters 0 and 1 change skin only from level 2, one step behind the level:
					// level 3 selects "ssj_2". Character 2 uses the level directly: level 3
					// selects "ssj_3".
					case 0 : case 1: 
					if(playerView.levelTransform >= 2)
					playerView.skeletonAnimation.Skeleton.SetSkin("ssj_" + (playerView.levelTransform - 1));
					gameView.gameManager.formInfor.avt_Chars.overrideSprite = gameView.gameManager.formInfor.sprs_Goku[playerView.levelTransform];
					break;
					case 2: 
					playerView.skeletonAnimation.Skeleton.SetSkin("ssj_" + playerView.levelTransform);
					gameView.gameManager.formInfor.avt_Chars.overrideSprite = gameView.gameManager.formInfor.sprs_Vegeta[playerView.levelTransform];
					break;
					case 3 : break;
					case 4 : break;
				}
				_gameManager.SetNameChar(gameView.playerView.levelTransform + 1);
				if(playerView.levelTransform == ConfigManager.instance.LvChar) {
						_gameManager.btnManager.btn_Transform.SetEnableBtn(false);
				}

				// Level 4 unlocks the second special button, and level 6 unlocks the final
				// special.
				if(playerView.levelTransform >= 4) {
					_gameManager.btnManager.btn_SpecialSkill_2.isActived = true;
					_gameManager.btnManager.btn_SpecialSkill_2.SetEnableBtn(true);
				}
				if(playerView.levelTransform >=6) {
					_gameManager.btnManager.btn_SpecialFinal.isActived = true;
					_gameManager.btnManager.btn_SpecialFinal.SetEnableBtn(true);
				}
			break;
		}
	}

	/// <summary>
	/// index is 1-based, so index 4 reads element 3 of each clip array. Characters 0 and 1 share
	/// clips and differ only in voice pitch (1.2 vs 1). Character 2 plays only the effect clip, and
	/// any other id plays nothing.
	/// </summary>
	public void HandlerSoundTu(int idHero, int index) {
		switch(idHero) {
			case 0 : 
			ListSound.Instance.playSound(ListSound.Instance.Tu_KidGoku[index - 1] );
			ListVoice.Instance.playSound(ListVoice.Instance.voice_Tu[index - 1]);
			ListVoice.Instance.audioSource.pitch = 1.2f;
			break;
			case 1 : 
			ListSound.Instance.playSound(ListSound.Instance.Tu_KidGoku[index - 1]);
			ListVoice.Instance.playSound(ListVoice.Instance.voice_Tu[index - 1]);
			ListVoice.Instance.audioSource.pitch = 1;
			break;
			case 2 : 
			ListSound.Instance.playSound(ListSound.Instance.Tu_KidGoku[index - 1]);
			break;
		}
	}

	/// <summary>
	/// Same 1-based indexing as HandlerSoundTu. For character 2 the effect clip is skipped from
	/// index 6 on, so index 6 plays only voice_vegeta[5]. Ids other than 0 to 2 play nothing.
	/// </summary>
	public void HandlerSoundSkill(int idHero, int index) {
		switch(idHero) {
			case 0 : 
			ListSound.Instance.playSound(ListSound.Instance.Skill_KidGoku[index - 1]);
			ListVoice.Instance.playSound(ListVoice.Instance.voice_Skill[index - 1]);
			ListVoice.Instance.audioSource.pitch = 1.2f;
			break;
			case 1 : 
			ListSound.Instance.playSound(ListSound.Instance.Skill_KidGoku[index - 1]);
			ListVoice.Instance.playSound(ListVoice.Instance.voice_Skill[index - 1]);
			ListVoice.Instance.audioSource.pitch = 1;
			break;
			case 2:
			if(index < 6)
			ListSound.Instance.playSound(ListSound.Instance.Skill_KidGoku[index - 1]);
			ListVoice.Instance.playSound(ListVoice.Instance.voice_vegeta[index - 1]);
			ListVoice.Instance.audioSource.pitch = 1;
			break;
            case 6:
            break;

            default : 
			break;
		}
	}


    /// <summary>
    /// Requests 1 to 7 map to: special 1, single shot, multi shot, special 2, melee teleport,
    /// transform, special 3. Each branch first refuses while another action's flag is set. Those
    /// flags are cleared again by HandleEvent's "to_idle" or by the coroutines below.
    /// </summary>
    public void HandlerSkill(int index)
    {
        Character hero = gameView.character;
        switch (index)
        {
            case 1:
                if (!playerView.isTransform && !playerView.isSpecialSkill && !playerView.isAttackMelee && !GameView.instance.isChangeMap)
                {

                    // The check needs dameSkillSpecial1 percent of MaxManaPL, while the deduction
                    // also multiplies by multimana. With MaxManaPL 400, percent 25 and multimana
                    // 1.2, it needs 100 mana and spends 120.
                    if (playerView.gameView.Mana >= playerView.gameView.MaxManaPL * (dameSkillSpecial1 / 100))
                    {

                        Skill s = hero.lstSkill[0];
                        playerView.isSpecialSkill = true;

                        HandlerSoundTu(gameView.character.id, index);
                        playerView.ChangeAnimation(5, true);
                        if (gameView.character.id != 2)
                        {
                            playerView.eff_VanNC.SetActive(true);
                        }
                        Utils.SetActiveObject(playerView.eff_HandL, true);
                        Utils.SetActiveObject(playerView.eff_HandR, true);
                        playerView.camShake.ShakeCamera(6, 2);
                        playerView.eff_TuSkill.SetActive(true);
                        playerView.camShake.transform.GetChild(0).gameObject.SetActive(true);
                        DecreaseMana(playerView.gameView.MaxManaPL * (dameSkillSpecial1 * 0.01f * s.coreSkill.multimana));
                        // The looping charge animation 5 gives way to the one-shot animation 4
                        // after one second.
                        StartCoroutine(IeDelayChangeAnim(1, 4));
                    }
                    else
                    {
                        _gameManager.SetNotEnoughMana();
                    }
                }
                break;
            case 2:
                if (!playerView.isAttackMelee && !playerView.isTransform && !playerView.isSpecialSkill && !GameView.instance.isChangeMap)
                {
                    // For example, dameSkillSingle 10 at level 1 gives 10 × 1.4² = 19.6 before
                    // multimana.
                    float f = dameSkillSingle * Mathf.Pow(1.4f, playerView.levelTransform + 1);
                    Skill skillSingle = hero.lstSkill[1];
                    if (playerView.gameView.Mana >= f * skillSingle.coreSkill.multimana)
                    {
                        playerView.isNormalSkill = true;
                        playerView.eff_HandL.SetActive(true);
                        playerView.eff_HandR.SetActive(true);
                        playerView.ChangeAnimation(6, false);
                        DecreaseMana(f * skillSingle.coreSkill.multimana);
                    }
                    else
                    {
                        _gameManager.SetNotEnoughMana();
                    }
                }
                break;
            case 3:
                if (!playerView.isAttackMelee && !playerView.isTransform && !playerView.isSpecialSkill && !GameView.instance.isChangeMap)
                {
                    // For example, dameSkillMuti 10 at level 2 gives 10 × 1.3³ ≈ 21.97 before
                    // multimana.
                    float mana = dameSkillMuti * Mathf.Pow(1.3f, playerView.levelTransform + 1);
                    Skill skillMuti = hero.lstSkill[2];
                    if (playerView.gameView.Mana >= mana * skillMuti.coreSkill.multimana)
                    {
                        playerView.eff_HandL.SetActive(true);
                        playerView.eff_HandR.SetActive(true);
                        playerView.isNormalSkill = true;
                        playerView.ChangeAnimation(7, false);
                        DecreaseMana(mana * skillMuti.coreSkill.multimana);
                    }
                    else
                    {
                        _gameManager.SetNotEnoughMana();
                    }
                }
                break;
            case 4:
                // Unlike case 1, the cost here is the plain percentage with no multimana.
                if (!playerView.isSpecialSkill && !playerView.isTransform && !playerView.isAttackMelee && !GameView.instance.isChangeMap)
                {

                    if (playerView.gameView.Mana >= playerView.gameView.MaxManaPL * (dameSkillSpecial2 * 0.01f))
                    {
                        Skill skillSp2 = hero.lstSkill[3];
                        playerView.ChangeAnimation(13, true);
                        playerView.eff_HandL.SetActive(true);
                        playerView.eff_HandR.SetActive(true);
                        playerView.isSpecialSkill = true;
                        if (gameView.character.id == 2)
                        {
                            playerView.eff_TuSkill.SetActive(true);
                        }
                        HandlerSoundTu(gameView.character.id, 5);

                        if (gameView.character.id != 2)
                        {
                            gameView.img_Goku.gameObject.SetActive(true);

                            _gameManager.PlaySlowMotionEffect(0.4f, 1.5f);
                        }

                        // The collider stays off until "to_idle" turns it back on.
                        playerView.capsulecoll.enabled = false;

                        DecreaseMana(playerView.gameView.MaxManaPL * (dameSkillSpecial2 * 0.01f));

                        // Projectile slot 3 fires immediately, and animation 14 follows 1.6
                        // seconds later.
                        playerView.actionSkill.ActionSkill1(gameView.character.id, 3, playerView.posSkillKi.transform.position, skillSp2.coreSkill.posEnd, skillSp2.coreSkill.timeDelay, skillSp2.coreSkill.timeDir, skillSp2.coreSkill.countAction, skillSp2.coreSkill.dame, skillSp2.coreSkill.canMove);

                        StartCoroutine(IeDelayChangeAnim(1.6f, 14));
                    }
                    else
                    {
                        _gameManager.SetNotEnoughMana();
                    }
                }
                break;
            case 5:
                // Melee costs no mana and is blocked by isNormalSkill rather than isChangeMap.
                // Collisions are all enabled before the teleport starts 0.02 seconds later.
                if (!playerView.isTransform && !playerView.isSpecialSkill && !playerView.isNormalSkill && !GameView.instance.isChangeMap)
                {
                    playerView.isAttackMelee = true;
                    playerView.ControlCollision(true, true, true, true);

                    StartCoroutine(IEDelayTeleport(.02f));
                }
                break;
            case 6:
                // The UI sound plays even when the transform is refused.
                GameManager.instance.soundUI.PlayListSoundUi(2);
                // Blocked once levelTransform reaches ConfigManager.instance.LvChar, which is the
                // highest level allowed.
                if (!playerView.isTransform && !playerView.isSpecialSkill && !playerView.isNormalSkill && !playerView.isAttackMelee && playerView.levelTransform < ConfigManager.instance.LvChar)
                {
                    HandlerSoundTu(gameView.character.id, 4);

                    playerView.camShake.ShakeCamera(6, 2);

                    gameView.eventAnimator.OnStartEffLoop();
                    playerView.eff_VanNC.SetActive(true);
                    playerView.isTransform = true;

                    playerView.eff_lighting.SetActive(true);
                    playerView.capsulecoll.enabled = false;
                    PlayerPrefs.SetInt("tutorial_trans", 1);
                    // An open tutorial is closed here, and isChangeMap is cleared along with it.
                    if (gameView.gameManager.formTuts.isOpened)
                    {
                        gameView.isChangeMap = false;

                        gameView.gameManager.formTuts.Close();
                    }
                    // Character 0 at level 0 is replaced by a new player: IEInsObj runs 1.5
                    // seconds later. The transform button stays disabled until that coroutine
                    // decides whether to re-enable it.
                    if (gameView.character.id == 0 && playerView.levelTransform == 0)
                    {
                        GameObject eff2 = Instantiate(playerView.actionSkill.eff_transformKid, playerView.posCenterHand.transform.position, Quaternion.identity);
                        StartCoroutine(IEInsObj());
                        Destroy(eff2, 2);
                        _gameManager.btnManager.btn_Transform.SetEnableBtn(false);
                        _gameManager.btnManager.btn_Transform.isActived = false;
                        _gameManager.posStartPlayer = transform.position;
                    }
                    playerView.levelTransform++;
                    playerView.ChangeAnimation(11, false);

                    // Level 2 sets both maxima to 400. Every other level doubles MaxHealth and
                    // copies it to MaxManaPL: level 3 gives 800, and level 4 gives 1600.
                    if (playerView.levelTransform == 2)
                    {
                        gameView.MaxHealth = 400;
                        gameView.MaxManaPL = 400;
                    }
                    else
                    {
                        float newMax = gameView.MaxHealth * 2;
                        gameView.MaxHealth = newMax;
                        gameView.MaxManaPL = newMax;
                    }

                    // Health and mana are refilled to the new maxima, and both are broadcast.
                    gameView.Health = gameView.MaxHealth;
                    gameView.Mana = gameView.MaxManaPL;
                    sendNotification("changemana");
                    sendNotification("changehealth");
                    if (gameView.character.id == 1 && playerView.levelTransform == 1)
                    {
                        _gameManager.btnManager.btn_SkillMulti.ChangeImgButton();
                    }
                    if (playerView.levelTransform == ConfigManager.instance.LvChar)
                    {
                        _gameManager.btnManager.btn_Transform.SetEnableBtn(false);
                        _gameManager.btnManager.btn_Transform.isActived = false;
                    }
                }
                break;
            // Characters other than 2 loop animation 15 with a three-second effect. Character 2
            // loops animation 16, fires projectile slot 4 from posSkillFinal, turns off the
            // collider and slows time, then plays animation 15 after 1.5 seconds. Both pay the
            // multimana-scaled cost.
            case 7:
                if (!playerView.isSpecialSkill && !playerView.isNormalSkill && !playerView.isAttackMelee && !playerView.isTransform && !GameView.instance.isChangeMap)
                {
                    if (playerView.gameView.Mana >= playerView.gameView.MaxManaPL * (dameSkillSpecial3 * 0.01f))
                    {
                        Skill s = hero.lstSkill[4];
                        playerView.camShake.ShakeCamera(4, 2);
                        playerView.isSpecialSkill = true;
                        playerView.eff_HandL.SetActive(true);
                        playerView.eff_HandR.SetActive(true);

                        if (gameView.character.id != 2)
                        {
                            playerView.ChangeAnimation(15, true);
                            GameObject eff3 = Instantiate(playerView.actionSkill.lstSkillSongoku[4], playerView.posCenterHand.transform.position, Quaternion.identity);
                            HandlerSoundSkill(gameView.character.id, 5);


                            Destroy(eff3, 3);
                        }
                        else
                        {
                            playerView.eff_TuSkill.SetActive(true);
                            playerView.ChangeAnimation(16, true);
                            Skill s1 = hero.lstSkill[4];

                            HandlerSoundTu(gameView.character.id, 4);

                            _gameManager.PlaySlowMotionEffect(0.4f, 1.5f);
                            gameView.img_Vegeta.gameObject.SetActive(true);

                            playerView.capsulecoll.enabled = false;

                            playerView.actionSkill.ActionSkill1(gameView.character.id, 4, playerView.posSkillFinal.transform.position, s1.coreSkill.posEnd, s1.coreSkill.timeDelay, s1.coreSkill.timeDir, s1.coreSkill.countAction, s1.coreSkill.dame, s1.coreSkill.canMove);

                            StartCoroutine(IeDelayChangeAnim(1.5f, 15));
                        }

                        DecreaseMana(playerView.gameView.MaxManaPL * (dameSkillSpecial3 * 0.01f * s.coreSkill.multimana));
                    }
                    else
                    {
                        _gameManager.SetNotEnoughMana();
                    }
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Finishes the level-0 transform of character 0. After CreatePlayer(1), gameView.playerView is
    /// the object given level 1 and the transform flag reset. playerView, this handler's own view,
    /// already holds level 1 from HandlerSkill, so it indexes the avatar sprite and its GameObject
    /// is destroyed.
    /// </summary>
    IEnumerator IEInsObj()
    {
        yield return new WaitForSeconds(1.5f);
        gameView.CreatePlayer(1);

        gameView.playerView.levelTransform = 1;

        _gameManager.btnManager.btn_SkillMulti.ChangeImgButton();
        gameView.gameManager.formInfor.avt_Chars.overrideSprite = gameView.gameManager.formInfor.sprs_Goku[playerView.levelTransform];
        if (playerView.levelTransform < ConfigManager.instance.LvChar)
        {
            _gameManager.btnManager.btn_Transform.isActived = true;
            _gameManager.btnManager.btn_Transform.SetEnableBtn(true);
        }
        _gameManager.SetNameChar(gameView.playerView.levelTransform + 1);
        // Destroy takes effect at the end of the frame, so the lines after it still run in this
        // frame.
        Destroy(playerView.gameObject);
        gameView.playerView.isTransform = false;
        gameView.eventAnimator.OnCompleteEff();

        Utils.SetActiveObject(playerView.eff_lighting, false);
    }

    /// <summary>
    /// Ends a shield after t seconds by clearing the flag and hiding its effect on gameView's
    /// current player.
    /// </summary>
    IEnumerator DelayOffShield(float t)
    {
        yield return new WaitForSeconds(t);
        gameView.playerView.isShield = false;
        gameView.playerView.eff_khienbaove.SetActive(false);
    }

    /// <summary>
    /// After t seconds, sorts the event animator's sprite at order 3, calls OnStayWhite and returns
    /// the player to the looping animation 0.
    /// </summary>
    IEnumerator IEDeplayChangEff(float t)
    {
        yield return new WaitForSeconds(t);
        gameView.eventAnimator.GetComponent<SpriteRenderer>().sortingOrder = 3;
        gameView.eventAnimator.OnStayWhite();
        playerView.ChangeAnimation(0, true);
    }


    /// <summary>
    /// Melee trip. The start position is stored, the player jumps next to gameView.vt_Atkmelee, and
    /// after 0.65 seconds it returns. It returns to _gameManager.posCurrentPlayer when the stored x
    /// is positive, and otherwise to the stored position itself.
    /// </summary>
    IEnumerator IEDelayTeleport(float t)
    {

        yield return new WaitForSeconds(t);
        Vector3 newPos = gameView.vt_Atkmelee;
        playerView.posCurrent = playerView.trans.position;
        GameObject eff = Instantiate(gameView.actionSkill.eff_Teleport, playerView.trans.position, Quaternion.identity);
        Destroy(eff, .2f);
        // Character 0 stands two units left of the target, and every other character one unit
        // left.
        int valueDir = gameView.character.id == 0 ? 2 : 1;
        // The two-argument Vector3 constructor sets z to 0.
        transform.position = new Vector3(newPos.x - valueDir, newPos.y);
        // Equal weights pick between two melee animations, offset by 8 into the animation ids.
        int index = gameView.rdScript.RandomTwoSetElement(50, 50);

        playerView.ChangeAnimation(index + 8, false);
        yield return new WaitForSeconds(.65f);
        GameObject eff1 = Instantiate(gameView.actionSkill.eff_Teleport, playerView.trans.position, Quaternion.identity);
        Destroy(eff1, .2f);

        if (playerView.posCurrent.x > 0)
        {
            playerView.trans.position = _gameManager.posCurrentPlayer;
        }
        else
        {
            playerView.trans.position = playerView.posCurrent;
        }
        playerView.isAttackMelee = false;
        playerView.ChangeAnimation(1, true);
    }

    /// <summary>
    /// Always plays idAnim once, not looping.
    /// </summary>
    IEnumerator IeDelayChangeAnim(float t, int idAnim)
    {
        yield return new WaitForSeconds(t);

        playerView.ChangeAnimation(idAnim, false);
    }

    /// <summary>
    /// 0 drops the block and returns to animation 0. Any other value blocks and loops animation 12.
    /// </summary>
    public void HandlerBlockStates(int stt)
    {
        if (stt == 0)
        {
            gameView.isBlock = false;
            playerView.ChangeAnimation(0, true);
        }
        else
        {
            gameView.isBlock = true;
            playerView.ChangeAnimation(12, true);
        }
    }

    /// <summary>
    /// Subtracts the raw amount without clamping. Callers compare Mana with their cost before
    /// calling.
    /// </summary>
    public void DecreaseMana(float mana)
    {
        playerView.gameView.Mana -= mana;
        sendNotification("changemana");
    }
}
/// <summary>
/// Effect clips indexed by HandlerPlayer's sound helpers. Each is played on this object's own
/// audioSource through SoundManager.PlaySoundNew.
/// </summary>
public class ListSound : Singleton<ListSound> {
	public AudioSource audioSource;

	[Header("Kid Goku")]
	[Space(10)]
	public AudioClip[] Tu_KidGoku;
	public AudioClip[] Skill_KidGoku;
	public AudioClip[] lst_SoundSongoku;

	public AudioClip[] soundUI; 

	public AudioClip[] soundHit;

	public AudioClip tele;
		
	public void playSound(AudioClip clip) {
		SoundManager.PlaySoundNew(audioSource, clip);
	}
}
/// <summary>
/// Voice clips use a separate audioSource, so HandlerPlayer can change the voice pitch without
/// touching effect sounds.
/// </summary>
public class ListVoice : Singleton<ListVoice> {
	public AudioSource audioSource;

	[Header("Voice Skill KidGoku")]
	[Space(10)]
	public AudioClip[] voice_Tu;
	public AudioClip[] voice_Skill;
	public AudioClip[] voice_Songoku;
	public AudioClip[] voice_vegeta;
	public AudioClip[] voice_hit;
		
	public void playSound(AudioClip clip) {
		SoundManager.PlaySoundNew(audioSource, clip);
	}
}
/// <summary>
/// Each Awake overwrites current with the newest instance and keeps that object across scene loads.
/// DestroyObj is the way to remove it.
/// </summary>
public class LoadSceneManager : MonoBehaviour
{
    public static LoadSceneManager current;
    public int indexLoad, isCheckShowRemove, idHeroCanShow = 1;

    //Init
    void Awake()
    {
        current = this;
        DontDestroyOnLoad(this);
    }
    public void DestroyObj()
    {
        Destroy(gameObject);
    }

}
/// <summary>
/// Repeating pet cycle: slide down, throw items until three have been thrown, then slide back up.
/// </summary>
public class PetController : MonoBehaviour
{  
    public Spine.Unity.SkeletonGraphic skeleGraphics;
    public RandomByWeight rd;
    public GameObject handPos;
    public GameObject[] lstItem;
    int count;

    /// <summary>
    /// The first slide starts after 18 seconds and then repeats at one interval drawn once here
    /// from Utils.Random(20, 30).
    /// </summary>
    void Start()
    {
        skeleGraphics.AnimationState.Event += HandleEvent;
        int randomTime = Utils.Random(20, 30);
        InvokeRepeating("GoStartGift", 18, randomTime);
    }

    /// <summary>
    /// Moves the pet's anchor to y = -169 over half a second, then starts the first throw.
    /// </summary>
    void GoStartGift()
    {
        GetComponent<RectTransform>().DOAnchorPosY(-169, 0.5f,false).SetEase(Ease.Linear).OnComplete(OnFinishMove);
    }

    void OnFinishMove()
    {
        StartCoroutine(IEDelayNemDau(0));
    }

    /// <summary>
    /// types 0 waits one second and plays the throw animation once. Any other value waits one
    /// second and slides the pet back up to y = 169.
    /// </summary>
    IEnumerator IEDelayNemDau(int types)
    {
        yield return new WaitForSeconds(1);
        if(types == 0) {
            skeleGraphics.AnimationState.SetAnimation(0, "nem_dau", false);
        } else {
            GetComponent<RectTransform>().DOAnchorPosY(169, 0.5f,false).SetEase(Ease.Linear);
        }
    }


    /// <summary>
    /// Each "attack_1" event throws one item and raises count. On an "idle" event with fewer than
    /// three throws, another throw starts 1.5 seconds later. On the third, the pet loops idle,
    /// resets count and slides up.
    /// </summary>
    void HandleEvent (TrackEntry entry, Spine.Event e) {
        switch(e.Data.Name) {
            case "idle":
            if(count < 3) {
                Invoke("ChangeAnim", 1.5f);
            } else {
                skeleGraphics.AnimationState.SetAnimation(0, "idle", true);
                count = 0;
                StartCoroutine(IEDelayNemDau(1));
            }
            break;
            case "attack_1":
            NemDau();
            break;
        }
    }

    void ChangeAnim() {
        skeleGraphics.AnimationState.SetAnimation(0, "nem_dau", false);
    }

    void NemDau() {
        // Weighted pick of an index into lstItem with weights 25, 25, 15 and 35.
        int value = rd.RandomFourElement(25,25,15, 35);
        GameObject gift = Instantiate(lstItem[value], handPos.transform.position, Quaternion.identity);

        // The target is four units past the left edge of the camera view, which lies half of
        // CAMERA_WIDTH left of the camera centre. The target y is random between -3 and 3.
        float posX = UnityEngine.Camera.main.transform.position.x - (CameraShake.CAMERA_WIDTH / 2) - 4;
        Vector3 childPos = new Vector3(posX, UnityEngine.Random.Range(3, -3f), 0);


        // Flight time grows with distance: 20 units take 0.6 seconds. The item is destroyed half a
        // second after it lands.
        float distance = Vector3.Distance(handPos.transform.position, childPos);
        gift.transform.DOMove(childPos, distance * 0.03f, false).SetEase(Ease.Linear).OnComplete(()=>{
            Destroy(gift, 0.5f);
        });
        count++;
    }
}
