/*
 * Turns the left mouse button, or the first touch while several are down, into world-space began,
 * move and end events each frame. touchBeginPos holds the last reported point, so a move event
 * fires only when the point changes. Press and release also set the game manager's mIsTouchRunning
 * and reset the static gIsGetTarget.
 */
using System;
using UnityEngine;

public class VALVONIXInputManager : VALVONIXSingletonClass<VALVONIXInputManager> {
    public bool mDisableGameTouch = false;
    bool isTouchStart = false;

    Vector2 touchBeginPos;
    Vector2 touchMovePos;
    Vector2 touchEndPos;

    public event Action<Vector2> mTouchBeganEvent;
    public event Action<Vector2> mTouchMoveEvent;
    public event Action<Vector2> mTouchEndEvent;

    public static bool gIsGetTarget;

    public void Update() {
        // This reads the game manager's mDisableGameTouch, not the field declared above. While it
        // is true the method returns before any input is read, so no event fires and no touch
        // state changes.
        if(VALVONIXSingletonClass<VALVONIXGameManager>.Instance.mDisableGameTouch)
            return;

        Vector2 convertPosition = Vector2.zero;

        #region 마우스 클릭
        if(Input.GetMouseButtonDown(0)) {
            Vector3 clickPosition = Input.mousePosition;
            // ScreenToWorldPoint needs a distance from the camera. Using the absolute camera z
            // puts the point on the world z = 0 plane when the camera sits on the z axis looking
            // along it, for example at z = -10.
            clickPosition.z = Camera.main.transform.position.z < 0 ? Camera.main.transform.position.z * -1 : Camera.main.transform.position.z;
            gIsGetTarget = false;

            convertPosition = Camera.main.ScreenToWorldPoint(clickPosition);

            // A second press while isTouchStart is still true raises no began event. Only a
            // release clears the flag.
            if(!isTouchStart) {
                isTouchStart = true;
                VALVONIXSingletonClass<VALVONIXGameManager>.Instance.mIsTouchRunning = true;
                touchBeginPos = new Vector2(convertPosition.x, convertPosition.y);

                if(mTouchBeganEvent != null) {
                    mTouchBeganEvent(convertPosition);
                }
            }
        }

        if(Input.GetMouseButton(0)) {
            // With two or more touches, the first touch's screen point is used, at the same
            // depth as a click.
            if(Input.touchCount > 1) {
                Vector3 touchPosition = Input.touches[0].position;
                touchPosition.z = Camera.main.transform.position.z < 0 ? Camera.main.transform.position.z * -1 : Camera.main.transform.position.z;
                convertPosition = Camera.main.ScreenToWorldPoint(touchPosition);

                // Unity's Vector2 inequality ignores very small differences. On the press frame
                // the point equals touchBeginPos, so no move event fires alongside began.
                if(touchBeginPos != convertPosition) {
                    touchMovePos = convertPosition;

                    if(mTouchMoveEvent != null) {
                        mTouchMoveEvent(touchMovePos);
                    }
                    touchBeginPos = touchMovePos;
                }
            }
            else {
                Vector3 clickPosition = Input.mousePosition;
                clickPosition.z = Camera.main.transform.position.z < 0 ? Camera.main.transform.position.z * -1 : Camera.main.transform.position.z;

                convertPosition = Camera.main.ScreenToWorldPoint(clickPosition);

                if(touchBeginPos != convertPosition) {
                    touchMovePos = convertPosition;

                    if(mTouchMoveEvent != null) {
                        mTouchMoveEvent(touchMovePos);
                    }
                    touchBeginPos = touchMovePos;
                }
            }
        }

        if(Input.GetMouseButtonUp(0)) {
            Vector3 clickPosition = Input.mousePosition;
            clickPosition.z = Camera.main.transform.position.z < 0 ? Camera.main.transform.position.z * -1 : Camera.main.transform.position.z;
            convertPosition = Camera.main.ScreenToWorldPoint(clickPosition);
            touchEndPos = convertPosition;
            // The flags are cleared before subscribers run, so end handlers already see
            // mIsTouchRunning as false.
            isTouchStart = false;
            VALVONIXSingletonClass<VALVONIXGameManager>.Instance.mIsTouchRunning = false;

            if(mTouchEndEvent != null) {
                mTouchEndEvent(convertPosition);
                
            }

            gIsGetTarget = false;
        }
        #endregion
    }
}
