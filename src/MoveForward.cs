/*
 * Moves the object along its local forward axis at speed units per second, except while the base
 * layer's current state hash equals the fixed value tested in Update.
 */
using UnityEngine;

public class MoveForward : MonoBehaviour
{
    public float speed;

    private Animator anim;

    private static int walkState = Animator.StringToHash("Base.walk");

    private void Start()
    {
        this.anim = base.GetComponent<Animator>();
    }

    private void Update()
    {
        if (this.anim.GetCurrentAnimatorStateInfo(0).nameHash != 533282942)
        {
            base.transform.Translate(Vector3.forward * Time.deltaTime * this.speed);
        }
    }
}
