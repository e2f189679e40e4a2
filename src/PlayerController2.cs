using UnityEngine;

/// <summary>
/// A kicker on the rod: a hold pushes it up and swings it toward the other goal, a release ends
/// the swing. Blue attacks toward +z, red toward -z.
/// </summary>
public class PlayerController2 : MonoBehaviour
{
    public float jumpForce = 4f;
    public float kickTorque = 30f;

    float direction()
    {
        return gameObject.tag == "redPlayer" ? -1f : 1f;
    }

    public void KickHold()
    {
        GetComponent<Rigidbody>().AddForce(new Vector3(0f, jumpForce, 0f));
        GetComponent<Rigidbody>().AddTorque(new Vector3(kickTorque * direction(), 0f, 0f));
    }

    public void KickRelease()
    {
        GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
    }

    public void resetPlayerPhysicsValues()
    {
        GetComponent<Rigidbody>().velocity = Vector3.zero;
        GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
        transform.eulerAngles = Vector3.zero;
    }
}
