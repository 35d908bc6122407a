using UnityEngine;

public class DownCtrl : StateMachineBehaviour
{

    // OnStateExit is called when a transition ends and the state machine finishes evaluating this state
    override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        // Clears isDown when the state ends so the down animation does not replay.
        animator.SetBool("isDown", false);
    }
}
