/*
 * Moves a set of images from a start point toward a target linked to a player. SetTarget places
 * the object and stores target and targetplayer, and PlayerToShowOperation arms the flight.
 * LateUpdate starts the flight with dt reset, and TargetAnimation eases toward the target. Within
 * 7 units it raises animationstop(true) and destroys the object. LateUpdate also destroys it when
 * the player's pivot is inactive, when fewer than three users are reported, or when the server
 * reports isswitchleave. The object registers itself in gplaythreecard.animatedobjects at Start.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SideShowAnimator : MonoBehaviour
{
    public Image sideshowimage;
    public float animspeed;
    [SerializeField]
    private float colordecspeed;
    /// <summary>
    /// Starts as a no-op lambda, so it is never null; Start appends AnimationStop to it.
    /// </summary>
    public Action<bool> animationstop = (a) => { };
    public Vector3 startposn;
    public bool IsReset;
    public bool IsPlayerToShowAnim;
    public bool IsPotToPlayerAnim;
    public List<Image> images;
    public Action turnhandler;
    public GamePlayThreeCard gplaythreecard;
    public TeenPattiPlayer targetplayer;
    float dt = 0;
    float fadecolor = 1;
    public bool IsAnimation;
    public bool IsFadeColor;
    public GameObject target;
    /// <summary>
    /// Latest distance to target, written each flight frame.
    /// </summary>
    float dist;
    private void Reset()
    {
        transform.localPosition = startposn;
    }
    void Start()
    {
        animationstop += AnimationStop;
        gplaythreecard = Singleton<Displayer>.Instance.GetTargetViewer(typeof(GamePlayThreeCard)) as GamePlayThreeCard;
        gplaythreecard.animatedobjects.Add(gameObject);
    }
    /// <summary>
    /// Must run before the flight, because TargetAnimation dereferences target; targetplayer may
    /// stay null, and LateUpdate checks for that.
    /// </summary>
    public void SetTarget(GameObject startPoint, GameObject targetobject, TeenPattiPlayer player)
    {
        transform.localPosition = startPoint.transform.localPosition;
        target = targetobject;
        targetplayer = player;
    }
    private void OnEnable()
    {
        startposn = transform.localPosition;
    }
    public void PlayerToShowOperation(Action handler = null)
    {
        // The flight begins on the next LateUpdate, with no delay.
        IsPlayerToShowAnim = true;
        IsFadeColor = false;
        turnhandler = handler;
    }
    void AnimationStop(bool isstop)
    {
        if (isstop)
        {
            StartCoroutine(WaitAndActivate(1));
        }
    }
    IEnumerator WaitAndActivate(float time)
    {
        yield return new WaitForSeconds(time);
        IsFadeColor = true;
    }
    private void LateUpdate()
    {
        if (IsPlayerToShowAnim)
        {
            // Consuming the flag resets dt so the flight eases in from zero.
            IsPlayerToShowAnim = false;
            dt = 0;
            IsAnimation = true;
        }
        TargetAnimation();
        FadeColorOperation();
        // Any of these conditions removes the object immediately, even mid-flight.
        if(targetplayer!=null && targetplayer.pivot.activeSelf == false)
        {
            Destroy(gameObject);
        }
        if (gplaythreecard != null && gplaythreecard.teenpattiplayers[0].playerdata!=null && gplaythreecard.teenpattiplayers[0].playerdata.totalusers < 3)
        {
            Destroy(gameObject);
        }
        if (TeenPattiServer.instance.isswitchleave == true)
        {
            Destroy(gameObject);
        }
    }
    /// <summary>
    /// Disabling destroys the object whatever the flags say, because of the unconditional Destroy
    /// after the check.
    /// </summary>
    private void OnDisable()
    {
        if (IsAnimation || IsPlayerToShowAnim)
        {
            Destroy(gameObject);
        }
        Destroy(gameObject);
    }
    void FadeColorOperation()
    {
        if (IsFadeColor)
        {
            // Alpha drops by one per second from 1, reaching below 0.1 after about 0.9 seconds.
            fadecolor -= Time.deltaTime;
            Color co = new Color(1, 1, 1, fadecolor);
            foreach (Image image in images)
            {
                image.color = co;
            }
            if (fadecolor < 0.1f)
            {
                Destroy(gameObject);
                if (turnhandler != null)
                {
                    EventSender.SendEvent(turnhandler);
                }
            }
        }
    }
    void TargetAnimation()
    {
        if (IsAnimation)
        {
            if (dt < 1)
            {
                dt += Time.deltaTime;

            }
            // Covers the fraction dt*animspeed of the remaining gap each frame, an ease-out; Lerp
            // clamps the factor at 1.
            transform.localPosition = Vector3.Lerp(transform.localPosition, target.transform.localPosition, dt * animspeed);
            EventSender.SendEvent<bool>(animationstop, false);
            dist = Vector3.Distance(transform.localPosition, target.transform.localPosition);
            // Arrival is within 7 units. The object is destroyed at the end of this frame, right
            // after the true signal is sent.
            if (dist < 7)
            {
                IsAnimation = false;
                EventSender.SendEvent<bool>(animationstop, true);
                Destroy(gameObject);
            }
        }
    }
}
