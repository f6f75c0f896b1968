/*
 * Exposes Inspector references for the hero shop's animated elements: hero images, a sale button,
 * a scroll view and a list of right-side items. MoveIn and MoveOut take no parameters.
 */
using UnityEngine;
using Core.UI;

public class GEAnimShopHeroes : MonoBehaviour {
    [SerializeField][Header("LEFT ANIM")][Space(10)]
    private GEAnim m_imgHero1;
    [SerializeField]
    private GEAnim m_imgHero2;
    [SerializeField]
    private GEAnim m_imgHero4;
    [SerializeField]
    private GEAnim m_btnSale;

    [SerializeField][Header("BOTTOM ANIM")][Space(10)]
    private GEAnim m_srollviewAnim;

    [SerializeField] [Header("RIGHT ANIM")]
    private GEAnim[] lstGE;
    public void MoveIn ()
    {
        
    }

	public void MoveOut ()
	{
		
	}
}
