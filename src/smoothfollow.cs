using UnityEngine;

/// <summary>
/// The camera. StartRun sets the player running; from then on the camera moves smoothly each frame
/// toward a spot behind and above it. The static self is set in Awake.
/// </summary>
public class smoothfollow : MonoBehaviour {
    public static smoothfollow self;

    public float distance = 10f;
    public float height = 5f;
    public float damping = 3f;

    bool following = false;

    void Awake() {
        self = this;
    }

    public void StartRun() {
        Player.self.m_playerState = PlayerState.normal;
        following = true;
    }

    void Update() {
        if (!following) {
            return;
        }

        Transform target = Player.self.transform;
        Vector3 wanted = target.position - target.forward * distance + Vector3.up * height;
        transform.position = Vector3.Lerp(transform.position, wanted, Time.deltaTime * damping);
    }
}
