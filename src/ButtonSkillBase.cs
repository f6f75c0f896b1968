/*
 * Skill button that shows a hero-specific sprite while active and a locked sprite otherwise. On
 * click it either plays a UI sound or, during a running game, triggers the player's skill at
 * indexSkill.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonSkillBase : MonoBehaviour 
{
	public bool isActived;
	public Image imgBtn;
	public bool isImgCanChange;
	public Sprite[] imgsActive;
	public Sprite[] imgBtnGoku;
	public Sprite[] imgBtnVegeta;
	public Button btnThis;
	public int indexSkill;


	readonly Color _clClose = new Color32 (0x45, 0x45, 0x45, 255);
	readonly Color _clOpen = new Color32 (255, 255, 255, 255);

	public virtual void Awake()
	{
		SetEnableBtn (isActived);
		Core.Model.EventListener.AddEvent (btnThis.onClick, HandlerSkill);
	}

	public void ChangeImgButton()
	{
		if (isImgCanChange && isActived) 
		{
			switch (ConfigManager.instance.IndexHero) 
			{
				case 1:
				// Hero 1 uses its first sprite only while levelTransform is 0; other IndexHero
				// values leave the sprite unchanged.
				imgBtn.overrideSprite = GameView.instance.playerView.levelTransform == 0 ? imgBtnGoku [0] : imgBtnGoku [1];
					break;
				case 2:
					imgBtn.overrideSprite = imgBtnVegeta [0];
					break;
			}
		}
	}

	public virtual void SetEnableBtn(bool isActived)
	{
		if (isActived) {
			imgBtn.overrideSprite = ConfigManager.instance.IndexHero == 1 ? imgBtnGoku [1] : imgBtnVegeta [0];
		} else {
			imgBtn.overrideSprite = imgsActive [0];
		}
	}

	public virtual void HandlerSkill()
	{
		// Inactive buttons only play UI sound 0, and active ones are ignored before the game
		// starts or after it ends.
		if (isActived == false) 
		{
			GameManager.instance.soundUI.PlayListSoundUi (0);
			return;
		}

		if (!GameManager.instance.isStartGaming || GameManager.instance.isEndGame)
			return;

		GameView.instance.playerView.ActionSkill (indexSkill);
	}
}
