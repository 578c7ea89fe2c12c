/*
 * Turns this object to face target on every physics step.
 */
using UnityEngine;

public class Navigation : MonoBehaviour
{

    [SerializeField]
    public Transform target;

    private void FixedUpdate()
    {
        this.transform.LookAt(target);
    }
}
