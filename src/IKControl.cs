/*
 * Places the driver's hands, right foot and gaze through Animator IK. RightHandFollow eases toward
 * Target, which is the resting hand point, the crank or the gear knob, and OnAnimatorIK pins the
 * right hand to RightHandFollow. HoldCrank and ReleaseCrank switch Target directly. ChangeGear
 * moves to the knob for one second, then returns to the crank if the Canvas's Hooker is connected,
 * or to the resting point if not.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// This attribute makes sure an Animator is present, so GetComponent in Start finds one.
/// </summary>
[RequireComponent(typeof(Animator))]
public class IKControl : MonoBehaviour
{
    protected Animator animator;

    public bool ikActive = false;
    public Transform rightHandObj = null;
    public Transform RightHandFollow = null;
    public Transform leftHandObj = null;
    public Transform lookObj = null;
    public Transform RightFootPos = null;
    public Transform Target = null;
    public Transform GearKnob, Crank;

    void Start()
    {
        animator = GetComponent<Animator>();
        // The follower starts at the resting hand pose, so the hand does not sweep in on the first
        // frame.
        RightHandFollow.transform.position = rightHandObj.transform.position;
        RightHandFollow.transform.rotation = rightHandObj.transform.rotation;
        Target = rightHandObj;
        myh = GameObject.Find("Canvas").GetComponent<Hooker>();
    }


    void Update()
    {
        if (Target.position != RightHandFollow.position)
        {
            // Eases position and rotation at a rate of deltaTime*5, then snaps once within 0.05
            // units so the hand lands exactly on the target.
            if (Vector3.Distance(Target.position, RightHandFollow.position) > 0.05f)
            {
                RightHandFollow.position = Vector3.Lerp(RightHandFollow.position, Target.position, Time.deltaTime * 5f);
                RightHandFollow.rotation = Quaternion.Slerp(RightHandFollow.rotation, Target.rotation, Time.deltaTime * 5f);
            }
            else
            {
                RightHandFollow.position = Target.position;
                RightHandFollow.rotation = Target.rotation;
            }
        }
    }
    public void HoldCrank()
    {
        Target = Crank;
    }
    public void ReleaseCrank()
    {
        Target = rightHandObj;
    }
    public void ChangeGear()
    {
        if (!Changing)
        {
            // Changing blocks any new gear move until the current one-second move ends.
            Changing = true;
            Target = GearKnob;
            StartCoroutine(callBack());
        }
    }
    IEnumerator callBack()
    {
        yield return new WaitForSeconds(1f);
        // Checks the winch state when the second is over, so a gear change during winching returns
        // the hand to the crank.
        if (!myh.Connected)
        {
            Target = rightHandObj;
        }
        else
        {
            Target = Crank;
        }
        Changing = false;
    }
    /// <summary>
    /// True from the start of a gear move until callBack finishes.
    /// </summary>
    bool Changing;
    Hooker myh;
    //a callback for calculating IK
    void OnAnimatorIK()
    {
        if (animator)
        {

            //if the IK is active, set the position and rotation directly to the goal.
            if (ikActive)
            {

                // Set the look target position, if one has been assigned
                if (lookObj != null)
                {
                    animator.SetLookAtWeight(1);
                    animator.SetLookAtPosition(lookObj.position);
                }

                // Set the right hand target position and rotation, if one has been assigned
                if (rightHandObj != null)
                {
                    animator.SetIKPositionWeight(AvatarIKGoal.RightHand, 1);
                    animator.SetIKRotationWeight(AvatarIKGoal.RightHand, 1);
                    animator.SetIKPosition(AvatarIKGoal.RightHand, RightHandFollow.position);
                    animator.SetIKRotation(AvatarIKGoal.RightHand, RightHandFollow.rotation);
                }
                if (leftHandObj != null)
                {
                    animator.SetIKPositionWeight(AvatarIKGoal.LeftHand, 1);
                    animator.SetIKRotationWeight(AvatarIKGoal.LeftHand, 1);
                    animator.SetIKPosition(AvatarIKGoal.LeftHand, leftHandObj.position);
                    animator.SetIKRotation(AvatarIKGoal.LeftHand, leftHandObj.rotation);
                }
                if (RightFootPos != null)
                {
                    animator.SetIKPositionWeight(AvatarIKGoal.RightFoot, 1);
                    animator.SetIKRotationWeight(AvatarIKGoal.RightFoot, 1);
                    animator.SetIKPosition(AvatarIKGoal.RightFoot, RightFootPos.position);
                    animator.SetIKRotation(AvatarIKGoal.RightFoot, RightFootPos.rotation);
                }
            }

            //if the IK is not active, set the position and rotation of the hand and head back to the original position
            else
            {
                // Here only the right hand and look-at weights are set to zero.
                animator.SetIKPositionWeight(AvatarIKGoal.RightHand, 0);
                animator.SetIKRotationWeight(AvatarIKGoal.RightHand, 0);
                animator.SetLookAtWeight(0);
            }
        }
    }
}
