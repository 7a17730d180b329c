/*
 * Logs EasyTouch touch and swipe events, and each frame shows the touch count and moves the object
 * named Sphere to a point ten units along the camera ray under the mouse pointer. Swipe handlers
 * are added in Start and removed only in OnDestroy, while the touch-start handler follows the
 * component's enable state.
 */
using UnityEngine;

public class NewBehaviourScript : MonoBehaviour {

    void Start() {
        Input.multiTouchEnabled = true;
        EasyTouch.On_Swipe += new EasyTouch.SwipeHandler(On_swipe_move);
        EasyTouch.On_SwipeEnd += new EasyTouch.SwipeEndHandler(On_swipe_end);
        EasyTouch.On_Swipe2Fingers += new EasyTouch.Swipe2FingersHandler(On_swipe_2fingers);

    }
    public GUIText gt;
    void Update() {
        gt.text = Input.touchCount+"";
        Ray r = camera.ScreenPointToRay(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));

        // The ray starts on the camera's near clip plane, so the point lies ten world units beyond
        // it.
        Vector3 targetPos = r.origin + r.direction * 10.0f;
        GameObject.Find("Sphere").transform.position = targetPos;
    }

    void OnEnable() {
        EasyTouch.On_TouchStart += new EasyTouch.TouchStartHandler(On_TouchStart);
    }

    void OnDisable() {
        // Unsubscribe
        EasyTouch.On_TouchStart -= new EasyTouch.TouchStartHandler(On_TouchStart);
    }

    void OnDestroy() {
        // Removing a handler that OnDisable already removed does nothing, because delegates
        // compare by target and method.
        EasyTouch.On_TouchStart -= new EasyTouch.TouchStartHandler(On_TouchStart);
        EasyTouch.On_Swipe -= new EasyTouch.SwipeHandler(On_swipe_move);
        EasyTouch.On_SwipeEnd -= new EasyTouch.SwipeEndHandler(On_swipe_end);
        EasyTouch.On_Swipe2Fingers -= new EasyTouch.Swipe2FingersHandler(On_swipe_2fingers);
    }
    public void On_TouchStart(Gesture gesture) {
        Debug.Log("Touch in " + gesture.position);
    }

    public void On_swipe_end(Gesture gesture) {
        // The separator in each message tells which swipe event logged it.
        print(gesture.swipe + "--" + gesture.swipeLength);
    }

    public void On_swipe_2fingers(Gesture gesture) {
        print(gesture.swipe + "-2222-" + gesture.swipeLength);
    }

    public void On_swipe_move(Gesture gesture) {
        print(gesture.swipe + "-===-" + gesture.swipeLength);
    }

}
