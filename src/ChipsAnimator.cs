/*
 * Moves a chip stack and its amount label between a player and the pot, then removes it. An
 * operation call only sets a request flag and the handler. The next FixedUpdate turns that flag
 * into a target and starts the curve-driven move. Arrival raises animationstop(true). For
 * player-to-pot this plays the Animation and destroys the stack. For pot-to-player it slides the
 * stack down, fades it, asks the server for winner data and destroys it. Hiding the table,
 * packing, leaving, switching table or disabling also destroys it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class ChipsAnimator : MonoBehaviour {
    public float animspeed;
    [SerializeField]
    float colordecspeed;

    [SerializeField]
    GameObject potobject;

    /// <summary>
    /// Starts as an empty lambda so it can be raised before Start adds AnimationStop.
    /// TargetAnimation sends false on each moving step and true on arrival, and only true makes
    /// AnimationStop act.
    /// </summary>
    public Action<bool> animationstop = (a) => { };
    public GameObject playertarget;

    public Vector3 startposn;
    public bool IsReset;
    [SerializeField]
    TextMeshProUGUI chipamounttext;
    public bool IsPlayerToPotAnim;
    public bool IsPotToPlayerAnim;
    public List<Image> images;

    public Animation anim;
    public POTANIMTYPE animtype;
    public float potdista = 3;
    public Action turnhandler;
    public GamePlayThreeCard gplaythreecard;
    public AnimationCurve animcureve;
    public TeenPattiPlayer tplm;
    float dt;
    public bool IsAnimation;
    public bool IsFadeColor;
    public GameObject target;
    public bool isMoveDownAnimation;
    bool isSend;
    public float dist;
	float ypos;
    public float decfactor;

    float fadecolor = 1f;

    private void Reset()
    {
        transform.localPosition = startposn;
    }

    void Start() {
        animationstop += AnimationStop;
    }

    private void OnEnable() {
        startposn = transform.localPosition;
        gplaythreecard = Displayer.Instance.GetTargetViewer(Type.GetType("GamePlayThreeCard")) as GamePlayThreeCard;
    }

    /// <summary>
    /// The move waits for the next FixedUpdate. A non-numeric amount makes decimal.Parse throw
    /// after the object is already in animatedobjects and before the label is set.
    /// </summary>
    public void PlayerToPotOperation(string amount, TeenPattiPlayer player, Action handler = null) {
        gplaythreecard = Displayer.Instance.GetTargetViewer(Type.GetType("GamePlayThreeCard")) as GamePlayThreeCard;
        gplaythreecard.animatedobjects.Add(this.gameObject);
        tplm = player;
        IsPlayerToPotAnim = true;
        IsFadeColor = false;
        turnhandler = handler;
        this.chipamounttext.SetText(TeenPattiUtils.RuntimeChaalConversion(decimal.Parse(amount)));
    }

    public void PotToPlayerOperation(string amount, TeenPattiPlayer player, Action handler = null) {
        gplaythreecard = Displayer.Instance.GetTargetViewer(Type.GetType("GamePlayThreeCard")) as GamePlayThreeCard;
        gplaythreecard.animatedobjects.Add(this.gameObject);
        tplm = player;
        IsPotToPlayerAnim = true;
        IsFadeColor = false;
        turnhandler = handler;
        this.chipamounttext.SetText(TeenPattiUtils.AddCommasOrConvertToLAndCr(decimal.Parse(amount)));
    }

    private void AnimationStop(bool isstop) {
        if (isstop) {
            if (animtype == POTANIMTYPE.PLAYERTOPOT) {
                anim.Play();
                // Time.deltaTime read inside FixedUpdate's call chain is the fixed timestep, so
                // the stack is destroyed one fixed step later.
                StartCoroutine(WaitAndActivate(Time.deltaTime));
            }
            else {
                isMoveDownAnimation = true;
				ypos = transform.localPosition.y;
                IsFadeColor = true;
                // Invoke by name is cancelled if the object is destroyed first, for example when
                // its player packs or the table hides.
                Invoke("GetUserData",1.8f);
                StartCoroutine(WaitAndActivate(2));

            }
        }
    }

    void GetUserData()
    {
        TeenPattiServer.instance.SendGetWinnerData();
    }
    IEnumerator WaitAndActivate(float time) {
        yield return new WaitForSeconds(time);
        GameObject.Destroy(this.gameObject);
    }

    /// <summary>
    /// While a pot-to-player stack exists, this hides the table's pot object on every fixed step.
    /// </summary>
    private void FUpdate() {
        if (animtype == POTANIMTYPE.POTTOPLAYER) {
            if (gplaythreecard != null) {
                gplaythreecard.potobject.SetActive(false);
            }
        }
    }

    private void FixedUpdate() {
        if (IsPlayerToPotAnim) {
            target = potobject;
            animtype = POTANIMTYPE.PLAYERTOPOT;
            IsPlayerToPotAnim = false;
            dt = 0;
            IsAnimation = true;
        }
        if (IsPotToPlayerAnim) {
            animtype = POTANIMTYPE.POTTOPLAYER;
            target = playertarget;
            IsPotToPlayerAnim = false;
            dt = 0;
            IsAnimation = true;
        }

        TargetAnimation();
        FadeColorOperation();
        MoveDownAnimation();

    if(!gplaythreecard.hidedobject.activeSelf)
    {
        Destroy(this.gameObject);
    }
        // The stack is destroyed when either the player's pack object or the pack icon is active.
        if(tplm != null)
        {
            if(tplm.packobject.activeSelf || tplm.packicon.gameObject.activeSelf)
            {
                Destroy(this.gameObject);
            }
        }
        FUpdate();
        if(TeenPattiServer.instance.isswitchleave || TeenPattiServer.instance.isSwitchTable)
        {
            Destroy(this.gameObject);
        }
    }

    private void OnDisable() {
        if (IsPotToPlayerAnim || IsPlayerToPotAnim || IsAnimation || IsFadeColor) {
            Destroy(this.gameObject);
        }
        Destroy(this.gameObject);
    }

    private void FadeColorOperation() {
        if (IsFadeColor) {
            // Alpha starts at 1 and drops 0.01 per fixed step, so it falls below 0.1 after about
            // 91 steps; it applies to every image and the label.
            fadecolor -= 0.01f;
            Color c = new Color(1, 1, 1, fadecolor);
            foreach (Image img in images) {
                img.color = c;
            }
            chipamounttext.color = c;
            if (fadecolor < 0.1f) {
                // The fade stops here and WaitAndActivate destroys the stack at 2 s, after the
                // winner data is asked at 1.8 s. The handler runs here only if the move did not.
                IsFadeColor = false;
                if (turnhandler != null && !isSend) {
                    EventSender.SendEvent(turnhandler);
                }
            }
        }
    }

    private void TargetAnimation() {
        if (IsAnimation) {
            if (dt < 1f) {
                dt += Time.deltaTime;
            }
            // The lerp factor is animcureve evaluated at dt * animspeed / 1.5. Because dt caps
            // near 1, the factor stops changing at about animspeed / 1.5.
            transform.localPosition = Vector3.Lerp(transform.localPosition, target.transform.localPosition, animcureve.Evaluate(dt * animspeed / 1.5f));
            EventSender.SendEvent(animationstop, false);
            dist = Vector3.Distance(transform.localPosition, target.transform.localPosition);
            // turnhandler fires once, when the stack comes within potdista of its target; isSend
            // also blocks the fade's fallback call.
            if (dist < potdista && !isSend) {
                isSend = true;
                if (turnhandler != null) {
                    EventSender.SendEvent(turnhandler);
                }
            }
            // Arrival means a distance below 1. With potdista at its default of 3, the check above
            // has already fired the handler by this point.
            if (dist < 1f) {
                IsAnimation = false;
                EventSender.SendEvent(animationstop, true);
            }
        }
    }

    private void MoveDownAnimation() {
        if (isMoveDownAnimation) {
			// There is no lower bound, so the stack keeps sinking by decfactor each fixed step
			// until it is destroyed.
			ypos -= decfactor;
            transform.localPosition = new Vector3(transform.localPosition.x, ypos, transform.localPosition.z);
        }
    }
}
