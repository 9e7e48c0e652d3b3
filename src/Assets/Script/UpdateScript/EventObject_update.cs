/*
 * Base component for scene objects that move and animate under script control. Other code queues a
 * horizontal offset with moveEventObject, and FixedUpdate walks it off through updateAutoMovement.
 * isContactEnable and objectType are read by the walking character to decide how to react.
 */
using UnityEngine;

public class EventObject_update : MonoBehaviour {

    //[Update]
    public int waitTime;
    public GameObject gObj;
    public SpriteRenderer spr;
    public Transform tf;
    public Animator ani;

    public Transform eventAutoMoveTf;
    public Vector2 eventAutoMovePos;
    public int eventAutoMoveSpeed;
    public int eventAutoMoveWaitCount;

    public int isContactEnable;
    public int objectType;

    // Use this for initialization
    void Start() {
        gObj = this.gameObject;
        spr = gObj.GetComponent<SpriteRenderer>();
        tf = eventAutoMoveTf = gObj.GetComponent<Transform>();

        waitTime = 0;

    }

    #region Update Components

    /// <summary>
    /// Auto-move runs on every physics step except when ThisGameGlobal.rumiaScene is 5; waitTime
    /// then counts 2, 1, 0 in a three-tick cycle.
    /// </summary>
    void FixedUpdate() {

        if (ThisGameGlobal.rumiaScene == 5) {
            return;
        }

        this.updateAutoMovement();

        if (waitTime > 0) {
            waitTime--;
            return;
        }

        waitTime = 2;

    }

    /// <summary>
    /// Moves 0.02 units toward the target on every second call and subtracts that from the
    /// remaining offset, stopping once 0.03 or less remains. For example, a target of 0.1 takes
    /// four moves and covers 0.08. Any nonzero speed gives the same rate, and y is never changed.
    /// </summary>
    public void updateAutoMovement() {

        if (eventAutoMoveSpeed == 0) {
            return;
        }
        eventAutoMoveWaitCount++;
        if (eventAutoMoveWaitCount <= 1) {
            return;
        }

        eventAutoMoveWaitCount = 0;

        Vector2 pos = tf.position;

        if (Mathf.Abs(eventAutoMovePos.x) > 0.03f) {
            float _val = 0.02f;
            if (eventAutoMovePos.x <= 0.0f) {
                _val = -0.02f;
            }

            eventAutoMovePos.x -= _val;
            pos.x += _val;
            eventAutoMoveTf.position = pos;
        } else {
            eventAutoMoveSpeed = 0;

            if (objectType == 2) {
                Rigidbody2D rigid2D = gObj.GetComponent<Rigidbody2D>();
                rigid2D.velocity = new Vector2(0, 0);
            }
        }
    }

    #endregion

    #region public method

    public bool isMoving() {
        if (eventAutoMoveSpeed == 0) {
            return false;
        }
        return true;
    }

    public void setAnimation(string _ani) {
        ani = gObj.GetComponent<Animator>();
        ani.SetBool(_ani, true);
    }

    public void resetAnimation(string _ani) {
        ani = gObj.GetComponent<Animator>();
        ani.SetBool(_ani, false);
    }



    public void moveEventObject(Vector2 _pos, int _speed = 1) {
        eventAutoMovePos = _pos;
        eventAutoMoveSpeed = _speed;
    }


    public void callSE(string _seName) {
        Module_ThisGame.audioSE_Play(_seName, "SE3");
    }

    public bool checkCanCall() {
        return true;
    }

    #endregion
}
