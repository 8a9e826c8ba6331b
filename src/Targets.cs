/*
 * Base class for collectable targets. It caches its collider, sprite renderer and particle system.
 * On a hit it hides the sprite and collider while the particle burst plays, and it re-enables both
 * when the object is enabled again. createdAlready holds back the re-enable until Start has cached
 * the components.
 */
using UnityEngine;

public class Targets : MonoBehaviour
{
    [HideInInspector] public ParticleSystem particle;
    [HideInInspector] public SpriteRenderer spriterenderer;
    [HideInInspector] public CircleCollider2D ccollider;
    [HideInInspector] public bool createdAlready;
    /// <summary>
    /// This is static, so one value sets the movement speed for every target of every subclass at
    /// once.
    /// </summary>
    public static int speed = 2;

    void OnEnable ()
    {
        if (createdAlready)
        {
            EnableComponents();
        }
    }


    void Start ()
    {
        StartMethod();
        createdAlready = true;
    }

    public void PlayParticle()
    {
        // The sprite and collider are disabled rather than the object destroyed, so
        // EnableComponents can show the target again when it is reused.
        spriterenderer.enabled = false;
        ccollider.enabled = false;
        particle.Play();
    }

    public void EnableComponents()
    {
        spriterenderer.enabled = true;
        ccollider.enabled = true;
    }

    public void StartMethod()
    {
        ccollider = GetComponent<CircleCollider2D>();
        spriterenderer = GetComponent<SpriteRenderer>();
        particle = GetComponent<ParticleSystem>();
    }

}
