/*
 * Steps a self-walking character once per physics tick. FixedUpdate always advances the warp fade
 * animations and the auto-move. When no waitTime is left, it also runs the foot check, the
 * next-move choice, the current action and the one-time start, in that order. emagencyStop links
 * these steps: 0 means walking and lets checkContact_Foot look for obstacles, 1 means stopped and
 * lets calcNextMove choose, and 2 means a scripted action is playing. moveType picks the action
 * and moveTypeCount times it, counting down one per tick while the action reacts at set counts.
 */
using UnityEngine;

public class EventObjectForBunapi_update : EventObject_update
{

    /// <summary>
    /// Set when a warp begins: true when localScale.x was 1, which is the facing that calcNextMove
    /// walks toward negative x.
    /// </summary>
    bool isDirectionLeft;

    public string hitObjectName;
    RaycastHit2D rh2D;
    /// <summary>
    /// The probe line runs from the character to this transform and is cast against each layer to
    /// see what lies ahead.
    /// </summary>
    Transform tf_child;
    Rigidbody2D rigid2D;
    int tf_childCount = 0;

    public bool walkFlag = false;

    /// <summary>
    /// 0 none, 2 turn around, 3 count down only, 8 press a button, 9 warp through a circle.
    /// </summary>
    public int moveType;
    public int moveTypeCount;

    public string startAnimation;

    public int emagencyStop = 0;

    public bool nextActionStop = false;

    #region ワープ関係の情報
    Vector3 warpScale = new Vector3(100.0f, 100.0f, 100.0f);
    Vector3 warpPos = new Vector3(100.0f, 100.0f, 1.0f);
    Color warpColor;
    /// <summary>
    /// Ticks left for the fade-out and the fade-in. Each one waits while the other is above 0.
    /// </summary>
    int warpStartActionCount;
    int warpEndActionCount;
    #endregion

    public bool isStarted;
    public bool isFreeze;

    public void updateAction() {

        if (moveType == 0) {
            return;
        }

        if (moveTypeCount == 0) {
            return;
        }

        if (isFreeze) {
            return;
        }

        // The count is decremented before dispatch, so an action sees one less than the value that
        // was set: 1001 is first seen as 1000.
        moveTypeCount--;
        switch (moveType) {
            case 2:
                Debug.Log("--ブナピー動作:反転");
                actionReverse();
                break;
            case 3:
                break;
            case 8:
                Debug.Log("--ブナピー動作:スイッチ");
                actionButton();
                break;
            case 9:
                Debug.Log("--ブナピー動作:魔方陣");
                actionCircleIn();
                break;
        }

        // Clearing moveType stops dispatch, and emagencyStop 1 lets calcNextMove choose the next
        // move.
        if (moveTypeCount == 0) {
            moveType = 0;
            emagencyStop = 1;
        }
    }

    /// <summary>
    /// Circle warp, counted down from 1000. updateAction and the fade animations both tick once per
    /// step, so the 120-tick fade-out is over near count 880, before the teleport at 860, and the
    /// 40-tick fade-in ends exactly at 820.
    /// </summary>
    public void actionCircleIn() {

        Vector2 pos = tf.position;

        switch (moveTypeCount) {
            case 1000:
                resetAnimation("isWalk");
                setGravity(false);

                if (tf.localScale.x == 1) {
                    isDirectionLeft = true;
                } else {
                    isDirectionLeft = false;
                }


                setWarpAnimationStart(120);

                break;
            case 992:
                setAnimation("isHandShake");
                break;

            // 14 steps of 0.022 move the character about 0.31 units in its walking direction.
            case 991:
            case 990:
            case 989:
            case 988:
            case 987:
            case 986:
            case 985:
            case 984:
            case 983:
            case 982:
            case 981:
            case 980:
            case 979:
            case 978:
                if (tf.localScale.x == (-1)) {
                    pos.x += 0.022f;
                } else {
                    pos.x -= 0.022f;
                }
                tf.position = pos;
                break;

            // GameEvents.doCircles moves the character to the circle's "_AfterEffect" object
            // before the fade-in begins.
            case 860:
                //ここで魔方陣のエフェクトを上げる
                GameEvents.doCircles(hitObjectName, tf);
                setWarpAnimationEnd(40);
                break;

            case 820:
                Vector3 lPos = tf.localScale;
                if (isDirectionLeft) {
                    lPos.x = -1.0f;
                } else {
                    lPos.x = 1.0f;
                }
                tf.localScale = lPos;
                break;

            case 790:

                resetAnimation("isHandShake");
                // Jumping to 1 ends the action on the next tick instead of counting down the rest;
                // case 939 in actionButton does the same.
                moveTypeCount = 1;

                GameObject obj = Module_ThisGame.getGameObjectFromName(this.hitObjectName + "_AfterEffect");
                obj.SetActive(false);

                setGravity(true); //ブナピーに重力を与えて押しだす。
                break;

            case 0:
                waitTime = 1;
                break;
        }
    }


    /// <summary>
    /// Set to 30 by calcNextMove, which gives four idle ticks, the flip at 25, then 25 more ticks
    /// before the count ends.
    /// </summary>
    public void actionReverse() {

        Vector2 pos = tf.position;
        Vector3 tmp = tf.localScale;

        switch (moveTypeCount) {
            
            case 25:
                if (tmp.x == (-1)) {
                    tmp.x = 1;
                } else {
                    tmp.x = -1;
                }
                tf.localScale = tmp;
                break;

            case 0:
                waitTime = 1;
                break;
        }
    }


    /// <summary>
    /// Button press: end the auto-move, step about 0.37 units forward (17 steps of 0.022), stand,
    /// then sit at 940 and trigger the button the probe line hits.
    /// </summary>
    public void actionButton() {

        Vector2 pos = tf.position;
        switch (moveTypeCount) {

            case 1000:
                eventAutoMovePos = new Vector2(0, 0);
                break;

            case 990:
            case 989:
            case 988:
            case 987:
            case 986:
            case 985:
            case 984:
            case 983:
            case 982:
            case 981:
            case 980:
            case 979:
            case 978:
            case 977:
            case 976:
            case 975:
            case 974:
                if (tf.localScale.x == (-1)) {
                    pos.x += 0.022f;
                } else {
                    pos.x -= 0.022f;
                }
                tf.position = pos;
                break;

            case 959:
                eventAutoMoveSpeed = 0;
                walkFlag = false;
                resetAnimation("isWalk");
                break;

            case 940:
                setAnimation("isSit");
                // Cast again to get the button's object name, from which GameEvents.doButtons
                // derives the circle to light.
                rh2D = Physics2D.Linecast(tf.position, tf_child.position, 1 << LayerMask.NameToLayer("EventCharacter"));
                hitObjectName = rh2D.transform.name;

                GameEvents.doButtons(hitObjectName);
                break;

            case 939:
                moveTypeCount = 1;
                break;

            case 0:
                waitTime = 1;
                break;
        }
    }

    /// <summary>
    /// Off zeroes mass, drags, gravity and velocity, so the body hangs still during the warp; on
    /// sets mass 1, angular drag 0.05 and gravity scale 1.
    /// </summary>
    public void setGravity(bool _enable) {
        if (_enable == false) {
            rigid2D.mass = 0.0f;
            rigid2D.drag = 0.0f;
            rigid2D.angularDrag = 0.0f;
            rigid2D.gravityScale = 0.0f;
            rigid2D.velocity = new Vector2(0, 0);

        } else if (_enable == true) {
            rigid2D.mass = 1;
            rigid2D.drag = 0.0f;
            rigid2D.angularDrag = 0.05f;
            rigid2D.gravityScale = 1.0f;

        }
    }




    /// <summary>
    /// With actionCircleIn's value of 120, the first 79 ticks only count down. The sound plays when
    /// the count reaches 40, and each of the last 41 ticks stretches and fades the sprite.
    /// </summary>
    public void setWarpAnimationStart(int _num = 40) {
        this.warpStartActionCount = _num;
    }

    public void updateWarpStartAnimation() {
        if (warpStartActionCount == 0) {
            return;
        }

        if (warpEndActionCount > 0) {
            //終了時のアニメーションが有効であれば、従来アニメーションは行わない。
            return;
        }

        warpStartActionCount--;

        if (warpStartActionCount == 40) {
            Module_ThisGame.audioSE_Play("b_066", "SE");
        }

        if (warpStartActionCount <= 40) {

            warpScale = tf.localScale;

            // Facing left, x falls from 1 by 0.05 per tick and is pinned at 0.01 once it would go
            // below 0; facing right, x climbs from -1 and is pinned at 0.01 once above 0. Over 41
            // ticks y gains about 4.1 and alpha loses 0.82.
            if (isDirectionLeft == true) {
                warpScale.x -= 0.05f;
                if (warpScale.x < 0.0f) {
                    warpScale.x = 0.01f;
                }

            } else {
                warpScale.x += 0.05f;
                if (warpScale.x > 0.0f) {
                    warpScale.x = 0.01f;
                }

            }

            warpScale.y += 0.1f;
            tf.localScale = warpScale;

            warpColor = spr.color;
            warpColor.a -= 0.02f;
            spr.color = warpColor;
        }
    }

    public void setWarpAnimationEnd(int _num = 40) {
        this.warpEndActionCount = _num;
    }

    public void updateWarpEndAnimation() {

        if (warpEndActionCount == 0) {
            return;
        }
        if (warpStartActionCount > 0) {
            //開始時のアニメーションが有効であれば、終了時のアニメーションは行わない
            return;
        }

        warpEndActionCount--;

        // The decrement comes first, so a start value of 40 plays the sound on the first tick.
        if (warpEndActionCount == 39) {
            Module_ThisGame.audioSE_Play("b_066", "SE");
        }


        // Over 40 ticks, x widens by 0.03 per tick toward 1 or -1 and y shrinks by 0.12 per tick
        // down to 1, so the 4.1 gained in the fade-out takes about 35 ticks to lose. Over the same
        // ticks the position drops 0.8 units in all and alpha rises by 0.03 per tick.
        if (warpEndActionCount <= 40) {

            warpScale = tf.localScale;

            if (isDirectionLeft == false) {
                warpScale.x += 0.03f;
                if (warpScale.x > 1.0f) {
                    warpScale.x = 1.0f;
                }

            } else {
                warpScale.x -= 0.03f;
                if (warpScale.x < -1.0f) {
                    warpScale.x = -1f;
                }
            }

            warpScale.y -= 0.12f;
            if (warpScale.y < 1.0f) {
                warpScale.y = 1.0f;
            }
            tf.localScale = warpScale;



            warpPos = tf.position;
            warpPos.y -= 0.02f;
            tf.position = warpPos;


            warpColor = spr.color;
            warpColor.a += 0.03f;
            spr.color = warpColor;
        }
    }


    /// <summary>
    /// Returns at once unless emagencyStop is 1, eventAutoMoveSpeed is nonzero and the character is
    /// not frozen. Otherwise, an enabled switch or circle ahead starts action 8 or 9, a blocker
    /// ahead starts the 30-tick turn-around, and if neither applies a new walk begins.
    /// </summary>
    public void calcNextMove() {

        if (emagencyStop == 0 || emagencyStop == 2) {
            return;
        }

        if (eventAutoMoveSpeed == 0) {
            return;
        }

        if (isFreeze) {
            return;
        }

        Debug.Log("ブナピー次の行動を設定");

        bool hit;

        //---------スイッチ検出
        hit = Physics2D.Linecast(tf.position, tf_child.position, 1 << LayerMask.NameToLayer("EventCharacter"));
        if (hit) {
            rh2D = Physics2D.Linecast(tf.position, tf_child.position, 1 << LayerMask.NameToLayer("EventCharacter"));
            hitObjectName = rh2D.transform.name;

            GameObject hitObj = Module_ThisGame.getGameObjectFromName(hitObjectName);

            EventObject_update sw = hitObj.GetComponent<EventObject_update>();


            // When contact is not enabled, the blocker checks below still run.
            if (sw.isContactEnable == 1) {
                sw.isContactEnable = 0;    //スイッチの発動は一度のみ
                this.resetAnimation("isWalk");

                // An objectType other than 0 or 1 leaves moveType unchanged but still sets
                // emagencyStop to 2.
                switch (sw.objectType) {
                    case 0:
                        this.moveType = 8;
                        //スイッチを押す
                        this.moveTypeCount = 1001;
                        break;
                    case 1:
                        this.moveType = 9;
                        //魔方陣で転送？
                        this.moveTypeCount = 1001;
                        break;
                }



                this.emagencyStop = 2;
                this.eventAutoMovePos = new Vector2(0, 0);
                return;
            }
            hit = false;

        }

        //---------侵入禁止オブジェクトの検出
        hit = Physics2D.Linecast(tf.position, tf_child.position, 1 << LayerMask.NameToLayer("CantMoveObject"));
        if (hit) {
            //侵入禁止オブジェクト時は反転を行う。

            resetAnimation("isWalk");
            this.moveType = 2;
            this.moveTypeCount = 30;
            emagencyStop = 2;
            return;
        }
        //---------ブナピーをカバーしているだけの無意味な判定侵入
        hit = Physics2D.Linecast(tf.position, tf_child.position, 1 << LayerMask.NameToLayer("EventCharacter_CantMove"));
        if (hit) {
            resetAnimation("isWalk");
            this.moveType = 2;
            this.moveTypeCount = 30;
            emagencyStop = 2;
            return;
        }

        //---------マキちゃんのみの場合
        if (hit == false) {
            // A scale of exactly 1 walks toward negative x and any other scale toward positive x.
            // The 10-unit target lasts until it is covered or checkContact_Foot clears it.
            if (tf.localScale.x == 1.0f) {

                moveEventObject(new Vector2(-10.0f, 0), 1);
            } else {
                moveEventObject(new Vector2(10.0f, 0), 1);
            }

            setAnimation("isWalk");
            emagencyStop = 0;//この行動で移動制限が行われることがあるので、チェックする対象に。
        }
    }


    /// <summary>
    /// Runs only at emagencyStop 0. A blocker or cover collider clears the target and waits 10
    /// ticks; a switch or circle waits 1 tick and keeps the target.
    /// </summary>
    public void checkContact_Foot() {

        if (emagencyStop >= 1) {
            //反転・スイッチ実行中に移動禁止オブジェクトと接触して、あらたな移動禁止モードになるのを防ぐ
            return;
        }

        if (isFreeze) {
            return;
        }

        bool hit;

        //---------侵入禁止オブジェクトの検出でストップ
        hit = Physics2D.Linecast(tf.position, tf_child.position, 1 << LayerMask.NameToLayer("CantMoveObject"));
        if (hit) {

            emagencyStop = 1;
            waitTime = 10;
            eventAutoMovePos = new Vector2(0, 0);
            return;
        }
        //---------スイッチ・魔方陣の検出
        hit = Physics2D.Linecast(tf.position, tf_child.position, 1 << LayerMask.NameToLayer("EventCharacter"));
        // There is no return here, so a cover collider hit in the same tick overrides this with a
        // 10-tick wait and a cleared target.
        if (hit) {

            emagencyStop = 1;
            waitTime = 1;

            Debug.Log("----ブナピーがスイッチ or 魔方陣に接触しました。");
        }

        //---------ブナピーをカバーしているだけの無意味な判定侵入
        hit = Physics2D.Linecast(tf.position, tf_child.position, 1 << LayerMask.NameToLayer("EventCharacter_CantMove"));
        if (hit) {
            emagencyStop = 1;
            waitTime = 10;
            eventAutoMovePos = new Vector2(0, 0);
            return;
        }

    }

    /// <summary>
    /// Fires once, the first time it runs with walkFlag set and the character not frozen;
    /// emagencyStop 1 then hands control to calcNextMove.
    /// </summary>
    public void checkUpdateStartButton() {

        if (this.isStarted) {
            //既にスタートしているなら何もしない
            return;
        }

        if (this.walkFlag == false) {
            return;
        }

        if (isFreeze) {
            return;
        }

        this.isStarted = true;
        this.setAnimation("isWalk");
        if (this.startAnimation != string.Empty) {
            this.resetAnimation(startAnimation);
        }
        this.emagencyStop = 1;

    }

    //-----------------------------------------通常処理

    void Start() {
        gObj = this.gameObject;
        spr = gObj.GetComponent<SpriteRenderer>();
        tf = eventAutoMoveTf = gObj.GetComponent<Transform>();
        rigid2D = gObj.GetComponent<Rigidbody2D>();
        // GetComponentsInChildren includes this object's own Transform, so the second entry is
        // taken as the probe end.
        foreach (Transform s in this.GetComponentsInChildren<Transform>()) {
            tf_childCount++;
            if (tf_childCount == 2) {
                tf_child = s;
            }
        }

        if (this.startAnimation != string.Empty) {
            this.setAnimation(startAnimation);
        }

        waitTime = 0;
    }


    void FixedUpdate() {

        if (ThisGameGlobal.rumiaScene != 2) {
            return;
        }

        //---------ポップ、抹殺演出
        updateWarpStartAnimation();
        updateWarpEndAnimation();
        this.updateAutoMovement();

        //---------行動ウェイト
        if (waitTime > 0) {
            waitTime--;
            return;
        }

        // Order matters: when checkContact_Foot stops the character, calcNextMove runs in the same
        // tick while eventAutoMoveSpeed is still nonzero. updateAction then plays the first step
        // of the chosen action.
        checkContact_Foot();
        calcNextMove();
        updateAction();

        checkUpdateStartButton();

    }

}
