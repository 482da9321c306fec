/*
 * Plays a one-shot scale pulse: Animation() arms it, then each LateUpdate eases the uniform scale
 * up toward origscale + plusfactor and back down toward origscale before clearing isAnimate. Start
 * reads origscale from the X scale only, and Unity runs OnEnable before Start, so the first
 * OnEnable copies the serialized origscale.
 */
using UnityEngine;

public class CardScaleUpDown : MonoBehaviour {
    public float origscale;
    public float varyscale;
    public float scalespeed = 0.01f;
    public float plusfactor = 0.15f;

    bool isanim;
    bool isAnimate;
    float dt;
    bool isUp;
    bool isDown;

    // Start is called before the first frame update
    void Start() {
        origscale = this.transform.localScale.x;
    }
    private void OnEnable() {
        isUp = true;
        isDown = false;
        varyscale = origscale;
    }
    public void Animation() {
        varyscale = origscale;
        dt = 0;
        isAnimate = true;
        isUp = true;
        isDown = false;
    }
    // Update is called once per frame
    void LateUpdate() {
        if (isAnimate) {
            // dt stops growing once it passes 1, so the lerp factor dt * scalespeed rises and then
            // holds near scalespeed.
            if (dt < 1) {
                dt += Time.deltaTime;
            }
            if (isUp) {
                varyscale = Mathf.Lerp(varyscale, origscale + plusfactor, dt * scalespeed);
                // The pulse turns 0.1 below its peak: with origscale 1 and plusfactor 0.15 the
                // peak is 1.15 and the descent starts at 1.05.
                if (varyscale >= (origscale + plusfactor) - 0.1f) {
                    isDown = true;
                    isUp = false;
                }
            }
            if (isDown) {
                varyscale = Mathf.Lerp(varyscale, origscale, dt * scalespeed);
                if (varyscale <= origscale) {
                    varyscale = origscale;
                    isDown = false;
                    isUp = false;
                    transform.localScale = new Vector3(varyscale, varyscale, varyscale);
                    isAnimate = false;
                }
            }
            transform.localScale = new Vector3(varyscale, varyscale, varyscale);
        }
    }
}
