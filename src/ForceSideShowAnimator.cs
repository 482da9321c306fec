/*
 * Moves a text label from a start point to a target, grows it, then fades it out and hands control
 * back through a callback. ForceTextOperation places the object and raises IsPlayerToPotAnim.
 * LateUpdate turns that flag into a flight with dt reset, and TargetAnimation eases toward the
 * target each frame. On arrival, animationstop(true) makes AnimationStop wait 1.5 seconds before
 * enabling the fade, while istextanimate scales the text up. The object registers itself in
 * gplaythreecard.animatedobjects and self-destructs when the fade ends or when the game view says
 * it is no longer wanted.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ForceSideShowAnimator : MonoBehaviour
{
    [SerializeField]
    private Text chipamounttext;
    public float animspeed;
    [SerializeField]
    private float colordecspeed;
    [SerializeField]
    private GameObject potobject;
    /// <summary>
    /// Starts as a no-op lambda, so it is never null; Start appends AnimationStop to it.
    /// </summary>
    public Action<bool> animationstop = (a) => { };
    public GameObject playertarget;
    public Vector3 startposn;
    public bool IsReset;
    public bool IsPlayerToPotAnim;
    public bool IsPotToPlayerAnim;
    public Action turnhandler;
    public GamePlayThreeCard gplaythreecard;
    /// <summary>
    /// dt drives both the flight and the text scaling; TargetAnimation resets it to 0 on arrival so
    /// the scaling starts from zero.
    /// </summary>
    float dt = 0;
    float ascale = 1;
    float fadecolor = 1;
    public bool IsAnimation;
    public bool IsFadeColor;
    public GameObject target;
    bool istextanimate;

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
    private void OnEnable()
    {
        // Records where the object sits when enabled; Reset moves it back there.
        startposn = transform.localPosition;
    }
    public void ForceTextOperation(GameObject frompoint, GameObject targetpoint, string forcetext, Action handler = null)
    {
        // The object jumps to the start point here; the flight itself begins on the next
        // LateUpdate.
        transform.localPosition = frompoint.transform.localPosition;
        target = targetpoint;
        IsPlayerToPotAnim = true;
        IsFadeColor = false;
        turnhandler = handler;
        chipamounttext.text = forcetext;
        IsAnimation = true;
    }
    void AnimationStop(bool isstop)
    {
        if (isstop)
        {
            StartCoroutine(WaitAndActivate(1.5f));
        }
    }
    IEnumerator WaitAndActivate(float time)
    {
        yield return new WaitForSeconds(time);
        IsFadeColor = true;
    }
    private void LateUpdate()
    {
        if (IsPlayerToPotAnim)
        {
            // Consuming the flag here restarts dt at 0 for the new flight, whichever frame
            // ForceTextOperation was called in.
            IsPlayerToPotAnim = false;
            dt = 0;
            IsAnimation = true;
        }
        if (istextanimate)
        {
            if (dt < 1)
            {
                dt += Time.deltaTime;

            }
            // Lerp clamps its factor at 1, so the scale rises from ascale (1) to 1.5 over half a
            // second; after 0.25 seconds, dt*2 is 0.5 and the scale is 1.25.
            float textscale = Mathf.Lerp(ascale, 1.5f, dt * 2);
            transform.localScale = new Vector3(textscale, textscale, textscale);
        }
        TargetAnimation();
        FadeColorOperation();
        // Any of these conditions ends the label at once, even mid-flight.
        if (!gplaythreecard.hidedobject.activeSelf)
        {
            Destroy(gameObject);
        }
        if (gplaythreecard != null && gplaythreecard.teenpattiplayers[0].playerdata!=null && gplaythreecard.teenpattiplayers[0].playerdata.totalusers < 3)
            {
                Destroy(gameObject);
            }
    }
    private void OnDisable()
    {
        // Disabling while the flight or scaling is still running destroys the object instead of
        // leaving it half-animated.
        if (IsAnimation || istextanimate || IsPlayerToPotAnim)
        {
            Destroy(gameObject);
        }
    }
    void FadeColorOperation()
    {
        if (IsFadeColor )
        {
            // Alpha drops by one per second, so starting from 1 it passes below 0.1 after about
            // 0.9 seconds.
            fadecolor -= Time.deltaTime;
            Color co = new Color(1, 1, 1, fadecolor );
            chipamounttext.color = co;
            if (fadecolor < 0.1f)
            {
                // Destroy takes effect after the current frame, so the handler below is still
                // sent.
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
            // Each frame covers the fraction dt*animspeed of the remaining gap, which gives an
            // ease-out. dt stops growing once it reaches 1, so the factor levels off near
            // animspeed; for example, with animspeed 0.5 and dt 0.2 the object moves 10% of the
            // way.
            transform.localPosition = Vector3.Lerp(transform.localPosition, target.transform.localPosition, dt * animspeed);
            // Sent every frame of the flight; AnimationStop ignores false.
            EventSender.SendEvent<bool>(animationstop, false);
            float dist = Vector3.Distance(transform.localPosition, target.transform.localPosition);
           
            // Arrival is within 1 unit. The true signal starts the 1.5-second wait before fading,
            // and istextanimate switches on the scaling.
            if (dist < 1)
            {
                IsAnimation = false;
                EventSender.SendEvent<bool>(animationstop, true);
                dt = 0;
                istextanimate = true;
            }
        }
    }

}
