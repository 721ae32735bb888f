/*
 * Fires the Move and EnterTunnel triggers on its Animator on request.
 */
using UnityEngine;

public class Player : MonoBehaviour
{
    public Animator anim;

    public void Move()
    {
        anim.SetTrigger("Move");
    }

    public void EnterTunnel()
    {
        anim.SetTrigger("EnterTunnel");
    }
}
