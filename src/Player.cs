using UnityEngine;

/// <summary>
/// The runner: idle in the menus, running along its forward direction in the normal state, dead after
/// a deadly hit. The static self is set in Awake.
/// </summary>
public class Player : MonoBehaviour {
    public static Player self;

    public PlayerAttribute attribute = new PlayerAttribute();
    public PlayerState m_playerState = PlayerState.idle;

    /// <summary>
    /// The character models, in the order of CharacterPanel.characters.
    /// </summary>
    public GameObject[] models;

    /// <summary>
    /// Not a child of the player; saveit moves it to each checkpoint passed.
    /// </summary>
    public Transform savePoint;

    public float speed = 10f;
    public float jumpTime = 0.6f;
    public float slideTime = 0.8f;

    /// <summary>
    /// The traps read these: a jump under way, and the seconds of slide and invincibility left.
    /// </summary>
    public bool doingJump;
    public float downLastTime;
    public float invincibleLastTime;

    float jumpLastTime;
    Vector3 startPosition;
    Quaternion startRotation;

    void Awake() {
        self = this;
        startPosition = transform.position;
        startRotation = transform.rotation;
    }

    void Update() {
        if (downLastTime > 0f) {
            downLastTime -= Time.deltaTime;
        }
        if (invincibleLastTime > 0f) {
            invincibleLastTime -= Time.deltaTime;
        }
        if (doingJump) {
            jumpLastTime -= Time.deltaTime;
            doingJump = jumpLastTime > 0f;
        }

        if (m_playerState != PlayerState.normal) {
            return;
        }

        float step = speed * Time.deltaTime;
        transform.position += transform.forward * step;
        attribute.CurDistance += step;
        attribute.CurScore += step;
    }

    /// <summary>
    /// The input hands each swipe here.
    /// </summary>
    public void OnGesture(Gesture gesture) {
        switch (gesture) {
            case Gesture.up:
                doingJump = true;
                jumpLastTime = jumpTime;
                break;
            case Gesture.down:
                downLastTime = slideTime;
                break;
            case Gesture.left:
                SetForwardDirection(Quaternion.Euler(0f, -90f, 0f) * transform.forward);
                break;
            case Gesture.right:
                SetForwardDirection(Quaternion.Euler(0f, 90f, 0f) * transform.forward);
                break;
        }
    }

    public void FastGameTime() {
        Time.timeScale *= 2f;
    }

    public void SlowGameTime() {
        Time.timeScale /= 2f;
    }

    public void SetModel(int index) {
        for (int i = 0; i < models.Length; i++) {
            models[i].SetActiveRecursively(i == index);
        }
    }

    /// <summary>
    /// A deadly hit. With a revive chosen the HUD gives way to the revive dialog; otherwise the fail
    /// panel opens.
    /// </summary>
    public void Dead(bool dead) {
        m_playerState = PlayerState.dead;

        if (attribute.Revivable) {
            PanelManager.me.playPanel.SetActiveRecursively(false);
            PanelManager.me.ShowSave();
        }
        else {
            PanelManager.me.ShowFail();
        }
    }

    /// <summary>
    /// Uses up the revive before savepane moves the player to the save point.
    /// </summary>
    public void saverest() {
        attribute.Revivable = false;
        doingJump = false;
        downLastTime = 0f;
    }

    public void OnHurt() {
        attribute.Armor--;
    }

    public void SetForwardDirection(Vector3 direction) {
        transform.rotation = Quaternion.Euler(0f, Mathf.Atan2(direction.x, direction.z) * Mathf.Rad2Deg, 0f);
    }

    /// <summary>
    /// Ends the run: records the bests it beat and banks its crystals, then stands the player idle at
    /// its start with a fresh attribute, and lets game time run again.
    /// </summary>
    public void Restart() {
        PersistValues values = PersistValues.self;
        if ((int)attribute.CurScore > values.MaxScore) {
            values.MaxScore = (int)attribute.CurScore;
        }
        if (attribute.CurCoin > values.MaxCoin) {
            values.MaxCoin = attribute.CurCoin;
        }
        if ((int)attribute.CurDistance > values.MaxDistance) {
            values.MaxDistance = (int)attribute.CurDistance;
        }
        values.CryStal += attribute.CurCoin * attribute.Multiplier;

        attribute = new PlayerAttribute();
        m_playerState = PlayerState.idle;
        doingJump = false;
        downLastTime = 0f;
        invincibleLastTime = 0f;

        transform.position = startPosition;
        transform.rotation = startRotation;
        savePoint.position = startPosition;
        savePoint.rotation = startRotation;

        Time.timeScale = 1f;
    }
}
