/*
 * Moves a label made of images and a TextMeshPro amount onto a target, plays a legacy Animation
 * there, then fades the label out and sends a callback. SetTarget places the object, and
 * PlayerToShowOperation arms the flight with no delay. LateUpdate starts the flight with dt reset.
 * TargetAnimation eases toward the target until within 0.5 units, then raises animationstop(true).
 * AnimationStop plays anim and enables the fade one second later. FadeColorOperation lowers alpha
 * on every image and the text, destroys the object and sends turnhandler. LateUpdate also destroys
 * the object when gplaythreecard.hidedobject is inactive or the server reports isswitchleave.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class ShowAnimator : MonoBehaviour
{
    [SerializeField]
    private TextMeshProUGUI chipamounttext;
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
    public Animation anim;
    public Action turnhandler;
    public GamePlayThreeCard gplaythreecard;
    /// <summary>
    /// Flight timer, reset to 0 whenever a flight starts, and capped just past 1.
    /// </summary>
    float dt = 0;
    float fadecolor = 1;
    public bool IsAnimation;
    public bool IsFadeColor;
    public GameObject target;

    private void Reset()
    {
        transform.localPosition = startposn;
    }
    void Start()
    {
        animationstop += AnimationStop;
        gplaythreecard= Singleton<Displayer>.Instance.GetTargetViewer(typeof(GamePlayThreeCard)) as GamePlayThreeCard;
    }
    public void SetTarget(GameObject startPoint, GameObject targetobject)
    {
        transform.localPosition = startPoint.transform.localPosition;
        target = targetobject;
        
    }
    private void OnEnable()
    {
        startposn = transform.localPosition;
    }
    public void PlayerToShowOperation(Action handler = null)
    {
        // Unlike a delayed throw, the flight begins on the very next LateUpdate.
        IsPlayerToShowAnim = true;
        IsFadeColor = false;
        turnhandler = handler;
    }
    void AnimationStop(bool isstop)
    {
        if (isstop)
        {

            // The legacy Animation plays on arrival; the fade begins one second after this.
            anim.Play();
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
            // Consuming the flag resets dt so each flight eases in from zero.
            IsPlayerToShowAnim = false;
            dt = 0;
            IsAnimation = true;
        }
        TargetAnimation();
        FadeColorOperation();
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
        // Once the label has arrived, disabling it leaves the object alive, even during the fade.
        if(IsAnimation || IsPlayerToShowAnim)
        {
            Destroy(gameObject);
        }
    }
    void FadeColorOperation()
    {
        if (IsFadeColor )
        {
            // Alpha drops by one per second from 1, so images and text pass below 0.1 after about
            // 0.9 seconds.
            fadecolor -= Time.deltaTime;
            Color co = new Color(1, 1, 1, fadecolor );
            foreach(Image image in images)
            {
                image.color = co;
               
            }
            chipamounttext.color = co;
            if (fadecolor < 0.1f)
            {
                // Destroy takes effect after the current frame, so turnhandler is still sent.
                Destroy(gameObject);
                if (turnhandler!=null)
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
            if(dt<1)
            {
                dt += Time.deltaTime;

            }
            // Covers the fraction dt*animspeed of the remaining gap each frame, an ease-out; Lerp
            // clamps the factor at 1.
            transform.localPosition = Vector3.Lerp(transform.localPosition, target.transform.localPosition, dt*animspeed);
            EventSender.SendEvent<bool>(animationstop, false);
            float dist = Vector3.Distance(transform.localPosition, target.transform.localPosition);
            // Arrival is within 0.5 units; the position is not snapped onto the target.
            if (dist < 0.5f)
            {
                IsAnimation = false;
                EventSender.SendEvent<bool>(animationstop, true);
            }
        }
    }
    
}
