/*
 * Slides an equipment-drop card in from a hidden position to a shown position and back out. Start
 * reads the two marker objects' positions, scales x and y by 320 and fixes z at 1. It then uses
 * them as endpoints of the first TweenPosition (appear) and the second (disappear), and hides the
 * markers. toShowEquipAnimation fills in the icon, name colour, background, frame, effect and
 * stars from the item level, then plays the appear tween. The appear-end and disappear-end methods
 * chain the slide-out and the return to waiting; calls made during an animation are dropped.
 */
using UnityEngine;

public class dropEquipAnimationUi : MonoBehaviour
{
    private const int STATE_WAIT = 0;
    private const int STATE_ANIMATION = 1;
    public static dropEquipAnimationUi Static;
    public GameObject showPositionGameObject;
    public GameObject hidePositionGameObject;
    private Vector3 showPosition;
    private Vector3 hidePosition;
    private UISprite bottom;
    private UISprite icon;
    private UISprite frame;

    private UILabel equipNameLabel;
    private UISprite star1;
    private UISprite star2;
    private UISprite star3;
    private UISprite star4;
    private UISprite star5;
    private GameObject effectObj;

    private int currentState;
    private TweenPosition appearAnimation;
    private TweenPosition disappearAnimation;

    // Use this for initialization
    void Start()
    {
        Static = this;
        showPosition = showPositionGameObject.transform.position;
        // x and y are scaled by 320 before use as tween endpoints: a marker at (0.5, -1) gives
        // (160, -320, 1).
        showPosition.x *= 320.0f;
        showPosition.y *= 320.0f;
        showPosition.z = 1.0f;
        hidePosition = hidePositionGameObject.transform.position;
        // The card is placed at the unscaled hide position before hidePosition is scaled, so this
        // line must stay above the multiplications.
        gameObject.transform.position = hidePosition;
        hidePosition.x *= 320.0f;
        hidePosition.y *= 320.0f;
        hidePosition.z = 1.0f;
        showPositionGameObject.SetActive(false);
        hidePositionGameObject.SetActive(false);


        // Children are found by index: 0 icon, 1 frame, 2 name label, 3 to 7 the five stars, 8 the
        // effect. The hierarchy order must match.
        bottom = gameObject.transform.GetComponent<UISprite>();
        icon = gameObject.transform.GetChild(0).GetComponent<UISprite>();
        frame = gameObject.transform.GetChild(1).GetComponent<UISprite>();
        equipNameLabel = gameObject.transform.GetChild(2).GetComponent<UILabel>();
        star1 = gameObject.transform.GetChild(3).GetComponent<UISprite>();
        star2 = gameObject.transform.GetChild(4).GetComponent<UISprite>();
        star3 = gameObject.transform.GetChild(5).GetComponent<UISprite>();
        star4 = gameObject.transform.GetChild(6).GetComponent<UISprite>();
        star5 = gameObject.transform.GetChild(7).GetComponent<UISprite>();
        effectObj = gameObject.transform.GetChild(8).gameObject;
        effectObj.SetActive(false);


        TweenPosition[] tw = gameObject.GetComponents<TweenPosition>();
        appearAnimation = tw[0];
        disappearAnimation = tw[1];
        // The endpoints are set here, so any from and to values set in the editor on these tweens
        // are replaced.
        appearAnimation.from = hidePosition;
        appearAnimation.to = showPosition;
        disappearAnimation.from = showPosition;
        disappearAnimation.to = hidePosition;

        currentState = STATE_WAIT;
    }

    public void toShowEquipAnimation(int star, string equipIcon, string equipChineseName)
    {
        // Only one card at a time; a drop that arrives while another is animating is skipped, not
        // queued.
        if (currentState != STATE_WAIT)
        {
            return;
        }
        int level = star;
        icon.spriteName = equipIcon;
        equipNameLabel.text = equipChineseName;
        // The top and bottom of the gradient get the same colour, so the name is one solid colour
        // for the level.
        equipNameLabel.gradientTop = GameEquipIconShowTools.Static.getLabelColorByLevel(level);
        equipNameLabel.gradientBottom = GameEquipIconShowTools.Static.getLabelColorByLevel(level);
        int starNumber = GameEquipIconShowTools.Static.getStarNumberByLevel(level);
        string starName = GameEquipIconShowTools.Static.getStarNameByLevel(level);
        effectObj.SetActive(GameEquipIconShowTools.Static.getIsHaveEffectByLevel(level));


        bottom.spriteName = GameEquipIconShowTools.Static.getBottomNameByLevel(level);
        frame.spriteName = GameEquipIconShowTools.Static.getFrameNameByLevel(level);
        // The star count and sprite come from the level, and toInitStar turns on that many star
        // objects.
        toInitStar(starNumber, starName);
        // Set before the tween plays, so a second call in the same frame is already blocked.
        currentState = STATE_ANIMATION;
        appearAnimation.ResetToBeginning();
        appearAnimation.Play();
    }

    private void toInitStar(int star, string nameP)
    {
        // A count of 0 is shown as five stars; counts outside 0 to 5 hit the default case and
        // leave each star's active state as it was.
        if (star == 0)
        {
            star = 5;
        }
        // All five get the sprite even when hidden, so stars turned on later already match the
        // level.
        star1.spriteName = nameP;
        star2.spriteName = nameP;
        star3.spriteName = nameP;
        star4.spriteName = nameP;
        star5.spriteName = nameP;
        switch (star)
        {
            case 1:
                NGUITools.SetActive(star1.gameObject, true);
                NGUITools.SetActive(star2.gameObject, false);
                NGUITools.SetActive(star3.gameObject, false);
                NGUITools.SetActive(star4.gameObject, false);
                NGUITools.SetActive(star5.gameObject, false);
                break;
            case 2:
                NGUITools.SetActive(star1.gameObject, true);
                NGUITools.SetActive(star2.gameObject, true);
                NGUITools.SetActive(star3.gameObject, false);
                NGUITools.SetActive(star4.gameObject, false);
                NGUITools.SetActive(star5.gameObject, false);
                break;
            case 3:
                NGUITools.SetActive(star1.gameObject, true);
                NGUITools.SetActive(star2.gameObject, true);
                NGUITools.SetActive(star3.gameObject, true);
                NGUITools.SetActive(star4.gameObject, false);
                NGUITools.SetActive(star5.gameObject, false);
                break;
            case 4:
                NGUITools.SetActive(star1.gameObject, true);
                NGUITools.SetActive(star2.gameObject, true);
                NGUITools.SetActive(star3.gameObject, true);
                NGUITools.SetActive(star4.gameObject, true);
                NGUITools.SetActive(star5.gameObject, false);
                break;
            case 5:
                NGUITools.SetActive(star1.gameObject, true);
                NGUITools.SetActive(star2.gameObject, true);
                NGUITools.SetActive(star3.gameObject, true);
                NGUITools.SetActive(star4.gameObject, true);
                NGUITools.SetActive(star5.gameObject, true);
                break;
            default:
                break;
        }
    }




    /// <summary>
    /// Starts the slide-out as soon as the slide-in ends; the state stays ANIMATION until
    /// toEquipAnimationDisappearEnd.
    /// </summary>
    public void toEquipAnimationAppearEnd()
    {
        disappearAnimation.ResetToBeginning();
        disappearAnimation.Play();
    }

    public void toEquipAnimationDisappearEnd()
    {
        // Only here is a new drop accepted again.
        currentState = STATE_WAIT;
    }


}
