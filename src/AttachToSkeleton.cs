/*
 * Fails the level and plays the death sound when an object tagged PlayerCollider enters this
 * trigger.
 */
using UnityEngine;

public class AttachToSkeleton : MonoBehaviour
{
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "PlayerCollider")
        {
            GameplayScreensHandler.LevelDidFailed();

            ScarryController.instance.DeathSound();
        }
    }
}
