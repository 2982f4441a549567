/*
 * Does the same began, move and end tracking as the world input manager, but reports points in the
 * game canvas's local space. It is gated by the game manager's mDisableUITouch and has no special
 * case for several touches. Both managers write the same mIsTouchRunning flag on press and
 * release.
 */
using System;
using UnityEngine;

public class VALVONIXInputUIManager : VALVONIXSingletonClass<VALVONIXInputUIManager> {
    bool isTouchStart = false;

    Vector2 touchBeginPos;
    Vector2 touchMovePos;
    Vector2 touchEndPos;

    public event Action<Vector2> mTouchBeganUIEvent;
    public event Action<Vector2> mTouchMoveUIEvent;
    public event Action<Vector2> mTouchEndUIEvent;

    public VALVONIXGameCanvas mGameCanvas;

    public static bool gIsGetTarget;

    public override void Awake() {
        base.Awake();
        // Needs an object tagged "GameCanvas" with a VALVONIXGameCanvas in its children when Awake
        // runs. Otherwise this line or later input handling throws.
        mGameCanvas = GameObject.FindGameObjectWithTag("GameCanvas").GetComponentInChildren<VALVONIXGameCanvas>();
    }

    public void Update() {
        if(VALVONIXSingletonClass<VALVONIXGameManager>.Instance.mDisableUITouch)
            return;

        Vector2 convertPosition = Vector2.zero;

        #region 마우스 클릭
        if(Input.GetMouseButtonDown(0)) {
            gIsGetTarget = false;

            // The raw screen pixel position is treated as a world point and mapped into the
            // canvas's local space. For a Screen Space Overlay canvas at scale 1 on a 1080x1920
            // screen, the screen centre (540, 960) maps to (0, 0).
            convertPosition = mGameCanvas.transform.InverseTransformPoint(Input.mousePosition);

            if(!isTouchStart) {
                isTouchStart = true;
                VALVONIXSingletonClass<VALVONIXGameManager>.Instance.mIsTouchRunning = true;
                touchBeginPos = new Vector2(convertPosition.x, convertPosition.y);
                if(mTouchBeganUIEvent != null) {
                    mTouchBeganUIEvent(convertPosition);
                }
            }
        }

        if(Input.GetMouseButton(0)) {
            convertPosition = mGameCanvas.transform.InverseTransformPoint(Input.mousePosition);

            // Unlike the press, this check runs on every frame the button is held. It fires only
            // when the local point changed since the last report, which also updates
            // touchBeginPos.
            if(touchBeginPos != convertPosition) {
                touchMovePos = convertPosition;

                if(mTouchMoveUIEvent != null) {
                    mTouchMoveUIEvent(touchMovePos);
                }
                touchBeginPos = touchMovePos;
            }
        }

        if(Input.GetMouseButtonUp(0)) {
            convertPosition = mGameCanvas.transform.InverseTransformPoint(Input.mousePosition);
            touchEndPos = convertPosition;
            isTouchStart = false;
            // This is the same game manager flag the world input manager clears, so whichever
            // manager sees the release first leaves it false for the other.
            VALVONIXSingletonClass<VALVONIXGameManager>.Instance.mIsTouchRunning = false;

            if(mTouchEndUIEvent != null) {
                mTouchEndUIEvent(convertPosition);
            }

            gIsGetTarget = false;
        }
        #endregion
    }
}
