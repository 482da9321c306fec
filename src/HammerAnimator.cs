/*
 * Drives a two-stage object animation against a target player. SetTarget places the object and
 * stores target, toptarget and targetplayer. PlayerToShowOperation waits two seconds, then starts
 * a flight toward target with the Animator on and a woosh sound. Within 7 units it stops, takes
 * the fixed angle, swaps sounds and sets shake. ShakeScale then holds the player's card images at
 * shakeamount scale until shake runs out, restores them and starts a slower second flight to
 * toptarget. Reaching toptarget shows targetplayer.selfhammer, sends turnhandler and destroys the
 * object. Before the throw, lerpimage flickers by repeatedly fading in.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class HammerAnimator : MonoBehaviour
{
    [SerializeField]
    private GameObject effect;
    [SerializeField]
    private GameObject toptarget;
    [SerializeField]
    private Text chipamounttext;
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
    public Animator anim;
    public Action turnhandler;
    /// <summary>
    /// While true, LateUpdate drives lerpimage alpha from flickanim; WaitAndThrow clears it.
    /// </summary>
    bool isflick = true;
    public Image lerpimage;
    public GamePlayThreeCard gplaythreecard;
    public TeenPattiPlayer targetplayer;
    float flickanim = 0;
    /// <summary>
    /// Shared by both flights and only reset when the first flight starts, so the second flight
    /// begins with whatever dt the first left behind, usually 1 or more.
    /// </summary>
    float dt = 0;
    float fadecolor = 1;
    public bool IsAnimation;
    public bool IsFadeColor;
    public GameObject target;
    public float angle;
    GameObject effectclone;
    public float effectdestroytime;
    bool isOneTimeSound = false;
    /// <summary>
    /// Scale applied to the card images during the shake; values above 0.8 shrink by 0.01 per frame
    /// down to 0.8.
    /// </summary>
    public float shakeamount = 0.8f;
    public float decreasefactor = 1f;
    public float shake;
    public float shakex;
  public bool issecondanimate;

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
    private void OnEnabe()
    {
        isflick = true;
        flickanim = 0;
        startposn = transform.localPosition;
    }
    /// <summary>
    /// Must run before the throw, because TargetAnimation, ShakeScale and TopAnimation dereference
    /// target, toptarget and targetplayer.
    /// </summary>
    public void SetTarget(GameObject startPoint, GameObject targetobject, GameObject toptargetobject, TeenPattiPlayer targetplayer)
    {
        transform.localPosition = startPoint.transform.localPosition;
        target = targetobject;
        toptarget = toptargetobject;
        this.targetplayer = targetplayer;
    }

    public void PlayerToShowOperation(Action handler = null)
    {
        turnhandler = handler;
        // The two-second wait in WaitAndThrow delays the flight; the handler is kept until the
        // hammer reaches its top target.
        StartCoroutine(WaitAndThrow());
    }
    IEnumerator WaitAndThrow()
    {
        yield return new WaitForSeconds(2);
        // The Animator plays only during the first flight; TargetAnimation disables it on arrival.
        anim.enabled = true;
        IsPlayerToShowAnim = true;
        IsFadeColor = false;
        // flickanim at 1 wraps to 0 next frame, but with isflick cleared lerpimage stays at the
        // full alpha set below.
        flickanim = 1;
        isflick = false ;
        lerpimage.color = new Color(1, 1, 1, 1);
        SoundPage spage = Singleton<Displayer>.Instance.GetTargetViewer(typeof(SoundPage)) as SoundPage;
        EventSender.SendEvent(spage.playsoundbystate,"woosh");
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
        // Consuming the flag resets dt so the first flight eases in from zero.
        if (IsPlayerToShowAnim)
        {
            IsPlayerToShowAnim = false;
            dt = 0;
            IsAnimation = true;
        }
        TargetAnimation();
        FadeColorOperation();
        ShakeScale();
        TopAnimation();
        // flickanim is a sawtooth: it climbs by deltaTime and wraps at 1, so lerpimage fades in
        // over about one second, then restarts.
        if (flickanim >= 1)
        {
            flickanim = 0;
        }
        flickanim += Time.deltaTime *1;
        if (isflick)
        {
            lerpimage.color = new Color(1, 1, 1, flickanim);
        }
        // Any of these conditions removes the object immediately, in either stage.
        if(targetplayer!=null && targetplayer.pivot.activeSelf == false)
        {
            Destroy(gameObject);
        }
        if (!gplaythreecard.hidedobject.activeSelf)
        {
            Destroy(gameObject);
        }
        if (gplaythreecard != null && gplaythreecard.teenpattiplayers[0].playerdata != null && gplaythreecard.teenpattiplayers[0].playerdata.totalusers < 3)
        {
            Destroy(gameObject);
        }
        if (TeenPattiServer.instance.isswitchleave == true)
        {
            Destroy(gameObject);
        }
    }
    private void OnDisable()
    {
        // Disabling before the throw, or during the first flight, destroys the object.
        if (IsAnimation || IsPlayerToShowAnim || isflick )
        {
            Destroy(gameObject);
        }
    }
    void FadeColorOperation()
    {
        if (IsFadeColor)
        {
            fadecolor -= Time.deltaTime;
           if (fadecolor < 0.1f)
            {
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
            float dist = Vector3.Distance(transform.localPosition, target.transform.localPosition);
            // Arrival is within 7 units, and the position is not snapped, so the object stops
            // slightly short of target.
            if (dist < 7)
            {
               
                IsAnimation = false;
                EventSender.SendEvent<bool>(animationstop, true);
                anim.enabled = false;
               transform.eulerAngles = new Vector3(0, 0, angle);
                // isOneTimeSound makes the sound swap happen once per object, even if this branch
                // runs again.
                if (!isOneTimeSound)
                {
                    isOneTimeSound = true;
                    SoundPage spage = Singleton<Displayer>.Instance.GetTargetViewer(typeof(SoundPage)) as SoundPage;
                    EventSender.SendEvent(spage.stopsoundbystateaction, "woosh");
                    EventSender.SendEvent(spage.playsoundbystate, "hit");
                    // Invoke looks the method up by name, so renaming SideShowAccepSound needs
                    // this string changed too; one second later it replaces hit with
                    // sideshowaccept.
                    Invoke("SideShowAccepSound", 1f);
                }
                // Setting shake to 1 starts ShakeScale on the next LateUpdate.
                shake = 1;
            }
        }
    }
    void SideShowAccepSound()
    {
        SoundPage spage = Singleton<Displayer>.Instance.GetTargetViewer(typeof(SoundPage)) as SoundPage;
        EventSender.SendEvent(spage.stopsoundbystateaction, "hit");
        EventSender.SendEvent(spage.playsoundbystate, "sideshowaccept");
    }
    IEnumerator DestroyEffect(float time)
    {
        yield return new WaitForSeconds(time);
        if (effectclone != null)
        {
            Destroy(effectclone.gameObject);
        }
    }

    void TopAnimation()
    {
        if (issecondanimate)
        {
            if (dt < 1)
            {
                dt += Time.deltaTime;

            }
            // Second flight: target now points to toptarget and animspeed is 0.05. With dt at
            // about 1, the factor is about 0.05, so each frame covers roughly 5% of the remaining
            // gap.
            transform.localPosition = Vector3.Lerp(transform.localPosition, target.transform.localPosition, dt * animspeed);
            float dist = Vector3.Distance(transform.localPosition, target.transform.localPosition);
            if (dist < 1)
            {
                issecondanimate = false;
                // This stage finishes only here, so turnhandler is sent only after both flights
                // and the shake.
                targetplayer.selfhammer.SetActive(true);
                EventSender.SendEvent(turnhandler);
                Destroy(gameObject);
            }
        }
    }
    void ShakeScale()
    {
        if (shake > 0)
        {
            // The cards are held at a fixed scale rather than oscillating; with the default 0.8
            // they stay at 0.8 until the shake ends.
            shakex = shakeamount;
            // With decreasefactor 1, shake falls from 1 to 0 in about one second.
            shake -= Time.deltaTime * decreasefactor;
            if(shakeamount>0.8f)
            {
                shakeamount -= 0.01f;
            }
            for (int i = 0; i < targetplayer.cardimages.Count;i++)
            {
                targetplayer.cardimages[i].transform.localScale =new Vector3(shakex, shakex, shakex);
            }
            if (shake <= 0)
            {
                for (int i = 0; i < targetplayer.cardimages.Count; i++)
                {
                    targetplayer.cardimages[i].transform.localScale = new Vector3(1,1,1);
                }
                // Handing target over to toptarget is what makes TopAnimation move the object
                // somewhere new.
                issecondanimate = true;
                target = toptarget;
                animspeed = 0.05f;
            }
        }
        else
        {
            // Clamps any negative leftover so the else branch keeps shake at exactly 0.
            shake = 0;
        }
    }
}
