/*
 * Moves an object to a target, marks the hit with a spawned effect and a sound, and removes itself
 * a second later. SetTarget places the object and starts the flight at once. PlayerToShowOperation
 * restarts the flight from dt 0 after a two-second wait. When TargetAnimation comes within
 * shoedist, it tilts the object 45 degrees and stops its Animator. It then clones effect at the
 * target's local position, plays the shoe sound and starts WaitAndOtherProcess. LateUpdate also
 * destroys the object when gplaythreecard.hidedobject is inactive or the server reports
 * isswitchleave.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ShoeAnimator : MonoBehaviour
{
    [SerializeField]
    private GameObject effect;
    [SerializeField]
    private GameObject toptarget;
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
    public Action turnhandler;
    bool isflick = true;
    public Image lerpimage;
    public GamePlayThreeCard gplaythreecard;
    public TeenPattiPlayer targetplayer;
    float flickanim = 0;
    float dt = 0;
    float fadecolor = 1;
    public bool IsAnimation;
    public bool IsFadeColor;
    public GameObject target;
    public float angle;
    GameObject effectclone;
    public float effectdestroytime;
    /// <summary>
    /// Latest distance to target, written each flight frame; arrival is when it drops below
    /// shoedist, which is set on the component.
    /// </summary>
    public float dist;
    public float shoedist;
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
    }
    public void SetTarget(GameObject startPoint, GameObject targetobject)
    {
        transform.localPosition = startPoint.transform.localPosition;
        target = targetobject;
         // The flight starts on the next LateUpdate without resetting dt, so its speed depends on
         // dt left over from before.
         IsAnimation = true;
    }
    private void OnEnable()
    {
        startposn = transform.localPosition;
    }
    public void PlayerToShowOperation(Action handler = null)
    {
        turnhandler = handler;
        StartCoroutine(WaitAndThrow());
    }
    IEnumerator WaitAndThrow()
    {
        yield return new WaitForSeconds(2);
        // Two seconds later this flag makes LateUpdate reset dt and set IsAnimation again.
        IsPlayerToShowAnim = true;
        IsFadeColor = false;
        flickanim = 1;
        isflick = false;
        lerpimage.color = new Color(1, 1, 1, 1);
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
        // Consuming the flag resets dt so the flight eases in from zero.
        if (IsPlayerToShowAnim)
        {
            IsPlayerToShowAnim = false;
            dt = 0;
            IsAnimation = true;
        }
        TargetAnimation();
        if (!gplaythreecard.hidedobject.activeSelf)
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
        // isflick starts true and only WaitAndThrow clears it, so disabling a shoe before that
        // always destroys it.
        if (IsAnimation || IsPlayerToShowAnim || isflick)
        {
            Destroy(gameObject);
        }
    }
    void FadeColorOperation()
    {
       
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
            if (dist < shoedist)
            {
                IsAnimation = false;
                EventSender.SendEvent<bool>(animationstop, true);
                transform.eulerAngles = new Vector3(0, 0, 45);
                GetComponent<Animator>().enabled = false;
                // Destroys the object one second after arrival.
                StartCoroutine(WaitAndOtherProcess());
                effectclone = Instantiate(effect, transform.position, Quaternion.identity);
                // The clone joins this object's parent and copies target's localPosition as is, so
                // it lands on the target only when both share the same parent space.
                effectclone.transform.SetParent(transform.parent);
                effectclone.gameObject.SetActive(true);
                effectclone.transform.localScale = new Vector3(1, 1, 1);
                effectclone.transform.localPosition = target.transform.localPosition;
                effectclone.AddComponent<DestroyObject>();
                // Coroutines end when their object is destroyed, so this timed removal only
                // happens if effectdestroytime is under the one second before WaitAndOtherProcess
                // destroys the object.
                StartCoroutine(DestroyEffect(effectdestroytime));
                SoundPage spage = Singleton<Displayer>.Instance.GetTargetViewer(typeof(SoundPage)) as SoundPage;
                EventSender.SendEvent(spage.playsoundbystate, "shoe");
            }
        }
    }
    IEnumerator WaitAndOtherProcess()
    {
        yield return new WaitForSeconds(1f);
        shake = 1;
        Destroy(gameObject);
    }
    IEnumerator DestroyEffect(float time)
    {
        yield return new WaitForSeconds(time);
        if (effectclone != null)
        {
            Destroy(effectclone.gameObject);
        }
    }

  
}
