/*
 * Wraps an Animator so callers can ask by name whether the state they last requested is still
 * running. Play records the name and sets newAnimation to 2, and LateUpdate counts it down once
 * per frame. isPlaying reports true until that countdown is zero, so checks in the frames right
 * after Play don't read the previous state's finished time.
 */
using UnityEngine;

[RequireComponent(typeof(Animator))]

public class AnimatorWrapper : MonoBehaviour {

    private Animator animator;
    private string activeAnimation;
    /// <summary>
    /// Frames left before isPlaying may report a finish; 2 after Play, 0 when settled.
    /// </summary>
    private int newAnimation;

    public RuntimeAnimatorController controller
    {
        get { return animator.runtimeAnimatorController; }
        set { animator.runtimeAnimatorController = value; }
    }

    public bool applyRootMotion
    {
        get { return animator.applyRootMotion; }
        set { animator.applyRootMotion = value; }
    }

    public bool animatePhysics
    {
        get { return animator.animatePhysics; }
        set { animator.animatePhysics = value; }
    }

    public AnimatorCullingMode cullingMode
    {
        get { return animator.cullingMode; }
        set { animator.cullingMode = value; }
    }

    public float speed
    {
        get { return animator.speed; }
        set { animator.speed = value; }
    }

    public bool isPlaying
    {
        get
        {
            AnimatorStateInfo info = animator.GetCurrentAnimatorStateInfo(0);
            // Looping states never report finished; a non-looping one is finished once
            // normalizedTime passes 1, one full play.
            if (newAnimation == 0 && !info.loop && info.normalizedTime > 1.0f)
            {
                return false;
            }
            return true;
        }
    }

    void Awake()
    {
        animator = GetComponent<Animator>();
    }

    void Start()
    {

    }

    void LateUpdate()
    {
        if (newAnimation > 0)
        {
            newAnimation--;
        }
    }

    public void Play(string name)
    {
        // A repeat request for the active name still reaches animator.Play below and resets the
        // countdown.
        if (activeAnimation != name)
        {
            activeAnimation = name;
        }
        else
        {
            animator.Play(string.Empty);
        }

        animator.Play(activeAnimation);
        newAnimation = 2;
    }

    public bool IsPlaying(string name)
    {
        // True only for the name last passed to Play, so a state started directly on the Animator
        // never counts.
        return activeAnimation == name && isPlaying;
    }
}
