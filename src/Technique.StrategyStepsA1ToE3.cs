/*
 * Holds twenty-five step tables for cube-turning procedures, each of which maps a step number and
 * a play direction to one turn. Every Strategy_N method fills in a type and an index for the
 * requested step, negates the type when playing backward, and then passes the pair to
 * SetRotateVector90. For the steps a method marks as half turns, it calls SetRotateVector180
 * instead. Step 1 of every method writes the shared maxStrategySteps count and toggles that
 * method's on-screen markers: backward play shows them and forward play hides them. Most methods
 * call DisplayMessage on their last step, and some also on middle steps, with an English and a
 * Japanese text chosen by direction.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class Technique : MonoBehaviour
{
    //上面に2段を作る（共通）
    private void Strategy_1(int intStepNo, bool isPlayB)
    {
        // type and index stay 0 only for a step number the switch has no case for; every listed
        // case overwrites both before the rotate call.
        int type = 0;
        int index = 0;

        // Three quarter turns, all at index 2: (-1, 2), (-3, 2), (1, 2). Steps 1 and 3 use type 1
        // with opposite signs on either side of the middle turn.
        switch (intStepNo)
        {
            case 1:
                type = -1;
                index = 2;
                // maxStrategySteps is written only in step 1. It takes this method's count of 3
                // whenever step 1 runs in either direction, and no later step changes it.
                maxStrategySteps = 3;
                // The arrow is shown when step 1 is undone and hidden once step 1 is played. No
                // other step in this method touches it.
                if (isPlayB)
                {
                    DisplayArrow();
                }
                else
                {
                    EraseArrow();
                }
                break;
            case 2:
                type = -3;
                index = 2;
                break;
            case 3:
                type = 1;
                index = 2;
                // The final step picks its text by direction. Forward play reports the result, and
                // undoing the step shows the text that describes this procedure's starting case.
                if (isPlayB)
                {
                    DisplayMessage("The target cube is at the bottom corner!", "対象キューブが下段コーナーにある場合！");
                }
                else
                {
                    DisplayMessage("Top face is complete!", "上面が揃う！");
                }
                break;
        }
        // Backward play negates type so the same step undoes its forward turn. For example, step 1
        // turns (-1, 2) forwards and (1, 2) backwards, with index unchanged.
        if (isPlayB) type *= -1;
        SetRotateVector90(type, index);
    }

    //上面に2段を作る（共通）
    private void Strategy_2(int intStepNo, bool isPlayB)
    {
        int type = 0;
        int index = 0;

        // This method has the same layout as Strategy_1, except that step 2 turns at index 1
        // instead of index 2. The sequence is (-1, 2), (-3, 1), (1, 2), with a count of 3.
        switch (intStepNo)
        {
            case 1:
                type = -1;
                index = 2;
                // Step 1 is the only place the count is set, so three steps are recorded here just
                // as in Strategy_1.
                maxStrategySteps = 3;
                if (isPlayB)
                {
                    DisplayArrow();
                }
                else
                {
                    EraseArrow();
                }
                break;
            case 2:
                type = -3;
                index = 1;
                break;
            case 3:
                type = 1;
                index = 2;
                // As in Strategy_1, undoing the last step shows the case text and playing it
                // forward shows the result text.
                if (isPlayB)
                {
                    DisplayMessage("The target cube is at the bottom side!", "対象キューブが下段側面にある場合！");
                }
                else
                {
                    DisplayMessage("Top face is complete!", "上面が揃う！");
                }
                break;
        }
        // Negating type reverses the quarter turn, so backward play of a step undoes its forward
        // play.
        if (isPlayB) type *= -1;
        // Backward trace of step 2: type -3 becomes 3, so SetRotateVector90(3, 1) runs.
        SetRotateVector90(type, index);
    }

    //上面に2段を作る（共通）
    private void Strategy_3(int intStepNo, bool isPlayB)
    {
        int type = 0;
        int index = 0;

        // Four quarter turns alternate between index 1 and index 2: (-3, 1), (-1, 2), (3, 1), (1,
        // 2). Steps 3 and 4 use the sign-flipped types of steps 1 and 2.
        switch (intStepNo)
        {
            case 1:
                type = -3;
                index = 1;
                // The count of 4 matches the four cases below.
                maxStrategySteps = 4;
                if (isPlayB)
                {
                    DisplayArrow();
                }
                else
                {
                    EraseArrow();
                }
                break;
            case 2:
                type = -1;
                index = 2;
                break;
            case 3:
                type = 3;
                index = 1;
                break;
            case 4:
                type = 1;
                index = 2;
                if (isPlayB)
                {
                    DisplayMessage("The target cube is at the middle layer!", "対象キューブが中段にある場合！");
                }
                else
                {
                    DisplayMessage("Top face is complete!", "上面が揃う！");
                }
                break;
        }
        // type is negated for backward play so this step undoes its forward turn.
        if (isPlayB) type *= -1;
        SetRotateVector90(type, index);
    }

    //上面に2段を作る（共通）
    private void Strategy_4(int intStepNo, bool isPlayB)
    {
        int type = 0;
        int index = 0;

        // This is the counterpart of Strategy_3; its message calls it the opposite hand. Each type
        // here is Strategy_3's type with ±1 swapped for ∓2 and ±3 for ∓3, at the same indices. For
        // example, Strategy_3 step 2 is (-1, 2), and step 2 here is (2, 2).
        switch (intStepNo)
        {
            case 1:
                type = 3;
                index = 1;
                maxStrategySteps = 4;
                if (isPlayB)
                {
                    DisplayArrow();
                }
                else
                {
                    EraseArrow();
                }
                break;
            case 2:
                type = 2;
                index = 2;
                break;
            case 3:
                type = -3;
                index = 1;
                break;
            case 4:
                type = -2;
                index = 2;
                if (isPlayB)
                {
                    DisplayMessage("The target cube is at the middle layer: opposite hand!", "対象キューブが中段にある場合：勝手違い！");
                }
                else
                {
                    DisplayMessage("Top face is complete!", "上面が揃う！");
                }
                break;
        }
        // type is negated for backward play so this step undoes its forward turn.
        if (isPlayB) type *= -1;
        // Backward trace of step 2: type 2 becomes -2, so SetRotateVector90(-2, 2) runs.
        SetRotateVector90(type, index);
    }

    //3C
    private void Strategy_5(int intStepNo, bool isPlayB)
    {
        int type = 0;
        int index = 0;

        // Five steps mix index 2 and index 0: (-1, 2), (2, 0), then (-3, 2) as a half turn, (-2,
        // 0), (1, 2). Steps 2 and 4 use opposite types at index 0, and steps 1 and 5 use opposite
        // types at index 2.
        switch (intStepNo)
        {
            case 1:
                type = -1;
                index = 2;
                maxStrategySteps = 5;
                if (isPlayB)
                {
                    // From here on, step 1 toggles the bottom arrow together with the top arrow,
                    // so both appear or vanish at once.
                    DisplayArrow();
                    DisplayArrowBottom();
                }
                else
                {
                    EraseArrow();
                    EraseArrowBottom();
                }
                break;
            case 2:
                type = 2;
                index = 0;
                break;
            case 3:
                type = -3;
                index = 2;
                break;
            case 4:
                type = -2;
                index = 0;
                break;
            case 5:
                type = 1;
                index = 2;
                if (isPlayB)
                {
                    DisplayMessage("The target face is at the bottom corner!", "対象面が底面コーナーにある場合！");
                }
                else
                {
                    DisplayMessage("Top face is complete!", "上面が揃う！");
                }
                break;
        }
        // Negation happens before the 90/180 choice, so a backward half turn also runs with its
        // type sign flipped.
        if (isPlayB) type *= -1;
        // The rotation size is chosen by step number alone, whatever the direction. Backward at
        // step 3, type -3 becomes 3 and SetRotateVector180(3, 2) runs. Backward at step 4, type -2
        // becomes 2 and SetRotateVector90(2, 0) runs.
        switch (intStepNo)
        {
            case 1:
            case 2:
            case 4:
            case 5:
                SetRotateVector90(type, index);
                break;
            case 3:
                SetRotateVector180(type, index);
                break;
        }
    }

    //5C
    private void Strategy_6(int intStepNo, bool isPlayB)
    {
        int type = 0;
        int index = 0;

        // Three steps at indices 1, 2 and 1: a quarter turn (2, 1), a half turn (-3, 2) and a
        // quarter turn (-2, 1). Steps 1 and 3 use opposite types at the same index.
        switch (intStepNo)
        {
            case 1:
                type = 2;
                index = 1;
                maxStrategySteps = 3;
                if (isPlayB)
                {
                    DisplayArrow();
                    DisplayArrowBottom();
                }
                else
                {
                    EraseArrow();
                    EraseArrowBottom();
                }
                break;
            case 2:
                type = -3;
                index = 2;
                break;
            case 3:
                type = -2;
                index = 1;
                if (isPlayB)
                {
                    DisplayMessage("The target face is at the bottom side!", "対象面が底側面にある場合！");
                }
                else
                {
                    DisplayMessage("Top face is complete!", "上面が揃う！");
                }
                break;
        }
        // Backward trace of step 3: type -2 becomes 2, so SetRotateVector90(2, 1) runs.
        if (isPlayB) type *= -1;
        // Only step 2 is a half turn. A step number outside 1 to 3 matches no case in this switch,
        // so no rotation call runs at all.
        switch (intStepNo)
        {
            case 1:
            case 3:
                SetRotateVector90(type, index);
                break;
            case 2:
                SetRotateVector180(type, index);
                break;
        }
    }

    //上面の2段目を作る（タイプＣ）
    private void Strategy_7(int intStepNo, bool isPlayB)
    {
        int type = 0;
        int index = 0;

        // Six quarter turns at index 2 with types 2, -3, -2, -1, -3, 1. Step 1 toggles the top and
        // bottom arrows together.
        switch (intStepNo)
        {
            case 1:
                type = 2;
                index = 2;
                // The count of 6 matches the six cases. Steps 2 and 5 share type -3.
                maxStrategySteps = 6;
                if (isPlayB)
                {
                    DisplayArrow();
                    DisplayArrowBottom();
                }
                else
                {
                    EraseArrow();
                    EraseArrowBottom();
                }
                break;
            case 2:
                type = -3;
                index = 2;
                break;
            case 3:
                type = -2;
                index = 2;
                break;
            case 4:
                type = -1;
                index = 2;
                break;
            case 5:
                type = -3;
                index = 2;
                break;
            case 6:
                type = 1;
                index = 2;
                if (isPlayB)
                {
                    DisplayMessage("The target cube is at the top corner!", "対象キューブが上段コーナーにある場合！");
                }
                else
                {
                    DisplayMessage("Top face is complete!", "上面が揃う！");
                }
                break;
        }
        // type is negated for backward play so this step undoes its forward turn.
        if (isPlayB) type *= -1;
        // All six steps are quarter turns about index 2.
        SetRotateVector90(type, index);
    }

    //上面の2段目を作る（タイプＣ）
    private void Strategy_8(int intStepNo, bool isPlayB)
    {
        int type = 0;
        int index = 0;

        // This is the opposite-hand form of Strategy_7. Each type is Strategy_7's type with ±1
        // swapped for ∓2, ±2 for ∓1 and ±3 for ∓3, giving -1, 3, 1, 2, 3, -2 at index 2. For
        // example, type 2 at step 1 of Strategy_7 becomes -1 here.
        switch (intStepNo)
        {
            case 1:
                type = -1;
                index = 2;
                maxStrategySteps = 6;
                if (isPlayB)
                {
                    DisplayArrow();
                    DisplayArrowBottom();
                }
                else
                {
                    EraseArrow();
                    EraseArrowBottom();
                }
                break;
            case 2:
                type = 3;
                index = 2;
                break;
            case 3:
                type = 1;
                index = 2;
                break;
            case 4:
                type = 2;
                index = 2;
                break;
            case 5:
                type = 3;
                index = 2;
                break;
            case 6:
                type = -2;
                index = 2;
                if (isPlayB)
                {
                    DisplayMessage("The target cube is at the top corner: opposite hand!", "対象キューブが上段コーナーにある場合：勝手違い！");
                }
                else
                {
                    DisplayMessage("Top face is complete!", "上面が揃う！");
                }
                break;
        }
        // type is negated for backward play so this step undoes its forward turn.
        if (isPlayB) type *= -1;
        // Backward trace of step 6: type -2 becomes 2, so SetRotateVector90(2, 2) runs.
        SetRotateVector90(type, index);
    }

    /// <summary>
    /// Six steps: (1, 2), (-3, 1), (-1, 2), (2, 1), (3, 2), (-2, 1). Step 5 is a half turn and the
    /// others are quarter turns. Steps 1 and 3 use opposite types at index 2, and steps 4 and 6 use
    /// opposite types at index 1.
    /// </summary>
    private void Strategy_9(int intStepNo, bool isPlayB)
    {
        int type = 0;
        int index = 0;

        switch (intStepNo)
        {
            case 1:
                type = 1;
                index = 2;
                // Six steps that alternate between index 2 and index 1.
                maxStrategySteps = 6;
                if (isPlayB)
                {
                    DisplayArrow();
                    DisplayArrowBottom();
                }
                else
                {
                    EraseArrow();
                    EraseArrowBottom();
                }
                break;
            case 2:
                type = -3;
                index = 1;
                break;
            case 3:
                type = -1;
                index = 2;
                break;
            case 4:
                type = 2;
                index = 1;
                break;
            case 5:
                type = 3;
                index = 2;
                break;
            case 6:
                type = -2;
                index = 1;
                if (isPlayB)
                {
                    DisplayMessage("The target cube is at the top side!", "対象キューブが上段側面にある場合！");
                }
                else
                {
                    DisplayMessage("Top face is complete!", "上面が揃う！");
                }
                break;
        }
        // Backward trace of step 5: type 3 becomes -3, so SetRotateVector180(-3, 2) runs.
        if (isPlayB) type *= -1;
        // Only step 5 goes to SetRotateVector180. A step number outside 1 to 6 passes through both
        // switches without any rotation call.
        switch (intStepNo)
        {
            case 1:
            case 2:
            case 3:
            case 4:
            case 6:
                SetRotateVector90(type, index);
                break;
            case 5:
                SetRotateVector180(type, index);
                break;
        }
    }

    /// <summary>
    /// Six steps: (-1, 1), (2, 1), (3, 2), (-2, 1), then (-3, 2) as a half turn, and (1, 1). Steps
    /// 1 and 6 use opposite types at index 1, as do steps 2 and 4.
    /// </summary>
    private void Strategy_10(int intStepNo, bool isPlayB)
    {
        int type = 0;
        int index = 0;

        switch (intStepNo)
        {
            case 1:
                type = -1;
                index = 1;
                maxStrategySteps = 6;
                if (isPlayB)
                {
                    DisplayArrow();
                    // Instead of a bottom arrow, step 1 enables the bottom cone's Renderer
                    // directly. This hides or shows the cone without deactivating its GameObject.
                    objBottomCone.GetComponent<Renderer>().enabled = true;
                }
                else
                {
                    EraseArrow();
                    objBottomCone.GetComponent<Renderer>().enabled = false;
                }
                break;
            case 2:
                type = 2;
                index = 1;
                break;
            case 3:
                type = 3;
                index = 2;
                break;
            case 4:
                type = -2;
                index = 1;
                break;
            case 5:
                type = -3;
                index = 2;
                break;
            case 6:
                type = 1;
                index = 1;
                if (isPlayB)
                {
                    DisplayMessage("Exchange neighbor top side cubes!", "上段側面の隣のキューブを交換する！");
                }
                else
                {
                    DisplayMessage("Top face is complete!", "上面と側面1段が揃う！");
                }
                break;
        }
        // Backward trace of step 5: type -3 becomes 3, so SetRotateVector180(3, 2) runs.
        if (isPlayB) type *= -1;
        // Only step 5 is a half turn, as in Strategy_9. A step number outside 1 to 6 gets no
        // rotation call.
        switch (intStepNo)
        {
            case 1:
            case 2:
            case 3:
            case 4:
            case 6:
                SetRotateVector90(type, index);
                break;
            case 5:
                SetRotateVector180(type, index);
                break;
        }
    }

    /// <summary>
    /// Three steps with the same types and indices as Strategy_6: (2, 1), (-3, 2), (-2, 1). Here,
    /// however, all three go to SetRotateVector180, because there is only one rotation call. Step 1
    /// toggles the bottom cone's Renderer instead of the bottom arrow.
    /// </summary>
    private void Strategy_11(int intStepNo, bool isPlayB)
    {
        int type = 0;
        int index = 0;

        switch (intStepNo)
        {
            case 1:
                type = 2;
                index = 1;
                maxStrategySteps = 3;
                if (isPlayB)
                {
                    DisplayArrow();
                    objBottomCone.GetComponent<Renderer>().enabled = true;
                }
                else
                {
                    EraseArrow();
                    objBottomCone.GetComponent<Renderer>().enabled = false;
                }
                break;
            case 2:
                type = -3;
                index = 2;
                break;
            case 3:
                type = -2;
                index = 1;
                if (isPlayB)
                {
                    DisplayMessage("Exchange opposed top side cubes!", "対向する上段側面のキューブを交換する！");
                }
                else
                {
                    DisplayMessage("Top face is complete!", "上面と側面1段が揃う！");
                }
                break;
        }
        // Backward trace of step 1: type 2 becomes -2, so SetRotateVector180(-2, 1) runs. Any step
        // number without a case still reaches the call with 0 and 0.
        if (isPlayB) type *= -1;
        SetRotateVector180(type, index);
    }

    /// <summary>
    /// This is the counterpart of Strategy_10; its message calls it the opposite hand. Indices and
    /// the half turn at step 5 are the same. The types of steps 2 and 4 are kept, and the types of
    /// steps 1, 3, 5 and 6 are negated. For example, Strategy_10 step 3 is (3, 2), and step 3 here
    /// is (-3, 2).
    /// </summary>
    private void Strategy_12(int intStepNo, bool isPlayB)
    {
        int type = 0;
        int index = 0;

        switch (intStepNo)
        {
            case 1:
                type = 1;
                index = 1;
                maxStrategySteps = 6;
                if (isPlayB)
                {
                    DisplayArrow();
                    objBottomCone.GetComponent<Renderer>().enabled = true;
                }
                else
                {
                    EraseArrow();
                    objBottomCone.GetComponent<Renderer>().enabled = false;
                }
                break;
            case 2:
                type = 2;
                index = 1;
                break;
            case 3:
                type = -3;
                index = 2;
                break;
            case 4:
                type = -2;
                index = 1;
                break;
            case 5:
                type = 3;
                index = 2;
                break;
            case 6:
                type = -1;
                index = 1;
                if (isPlayB)
                {
                    DisplayMessage("Exchange neighbor top side cubes: opposite hand!", "上段側面の隣のキューブを交換する：勝手違い！");
                }
                else
                {
                    DisplayMessage("Top face is complete!", "上面と側面1段が揃う！");
                }
                break;
        }
        // Backward trace of step 5: type 3 becomes -3, so SetRotateVector180(-3, 2) runs.
        if (isPlayB) type *= -1;
        switch (intStepNo)
        {
            case 1:
            case 2:
            case 3:
            case 4:
            case 6:
                SetRotateVector90(type, index);
                break;
            case 5:
                SetRotateVector180(type, index);
                break;
        }
    }

    /// <summary>
    /// Five steps: (2, 0), (-2, 2), then (3, 2) as a half turn, (-2, 0), (2, 2). Around the central
    /// half turn, steps 1 and 4 use opposite types at index 0, and steps 2 and 5 use opposite types
    /// at index 2.
    /// </summary>
    private void Strategy_13(int intStepNo, bool isPlayB)
    {
        int type = 0;
        int index = 0;

        switch (intStepNo)
        {
            case 1:
                type = 2;
                index = 0;
                maxStrategySteps = 5;
                if (isPlayB)
                {
                    DisplayArrow();
                    objBottomCone.GetComponent<Renderer>().enabled = true;
                }
                else
                {
                    EraseArrow();
                    objBottomCone.GetComponent<Renderer>().enabled = false;
                }
                break;
            case 2:
                type = -2;
                index = 2;
                break;
            case 3:
                type = 3;
                index = 2;
                break;
            case 4:
                type = -2;
                index = 0;
                break;
            case 5:
                type = 2;
                index = 2;
                if (isPlayB)
                {
                    DisplayMessage("Exchange opposed top corner cubes!", "対向する上段コーナーキューブを交換する！");
                }
                else
                {
                    DisplayMessage("Top face is complete!", "上面と側面1段が揃う！");
                }
                break;
        }
        // Backward trace of step 3: type 3 becomes -3, so SetRotateVector180(-3, 2) runs.
        if (isPlayB) type *= -1;
        // Only step 3 is a half turn. Step numbers outside 1 to 5 get no rotation call.
        switch (intStepNo)
        {
            case 1:
            case 2:
            case 4:
            case 5:
                SetRotateVector90(type, index);
                break;
            case 3:
                SetRotateVector180(type, index);
                break;
        }
    }

    /// <summary>
    /// Nine quarter turns: (1, 0), (-3, 2), (-1, 0), (1, 2), (3, 2), (-1, 2), (1, 0), (-3, 2), (-1,
    /// 0). Steps 7 to 9 repeat steps 1 to 3 exactly, and steps 4 to 6 use only index 2.
    /// </summary>
    private void Strategy_14(int intStepNo, bool isPlayB)
    {
        int type = 0;
        int index = 0;

        switch (intStepNo)
        {
            case 1:
                type = 1;
                index = 0;
                // The count of 9 is the largest count so far and matches cases 1 to 9.
                maxStrategySteps = 9;
                if (isPlayB)
                {
                    DisplayArrow();
                    objBottomCone.GetComponent<Renderer>().enabled = true;
                }
                else
                {
                    EraseArrow();
                    objBottomCone.GetComponent<Renderer>().enabled = false;
                }
                break;
            case 2:
                type = -3;
                index = 2;
                break;
            case 3:
                type = -1;
                index = 0;
                break;
            case 4:
                type = 1;
                index = 2;
                break;
            case 5:
                type = 3;
                index = 2;
                break;
            case 6:
                type = -1;
                index = 2;
                break;
            case 7:
                type = 1;
                index = 0;
                break;
            case 8:
                type = -3;
                index = 2;
                break;
            case 9:
                type = -1;
                index = 0;
                if (isPlayB)
                {
                    DisplayMessage("Exchange neighbor top corner cubes!", "隣の上段コーナーキューブを交換する！");
                }
                else
                {
                    DisplayMessage("Top face is complete!", "上面と側面1段が揃う！");
                }
                break;
        }
        // Backward trace of step 4: type 1 becomes -1, so SetRotateVector90(-1, 2) runs.
        if (isPlayB) type *= -1;
        SetRotateVector90(type, index);
    }

    /// <summary>
    /// This method has only one step, a quarter turn (-3, 1), which also toggles the top and bottom
    /// arrows. The method never calls DisplayMessage.
    /// </summary>
    private void Strategy_15(int intStepNo, bool isPlayB)
    {
        int type = 0;
        int index = 0;

        switch (intStepNo)
        {
            case 1:
                type = -3;
                index = 1;
                // With a count of 1, step 1 is both the first and the last step. Any other step
                // number keeps type and index at 0 and still reaches SetRotateVector90(0, 0).
                maxStrategySteps = 1;
                if (isPlayB)
                {
                    DisplayArrow();
                    DisplayArrowBottom();
                }
                else
                {
                    EraseArrow();
                    EraseArrowBottom();
                }
                break;
        }
        if (isPlayB) type *= -1;
        // type is negated for backward play, so the one step can be undone.
        SetRotateVector90(type, index);
    }

    /// <summary>
    /// Nine steps: (-3, 2), (2, 0), (3, 2), (-2, 0), (3, 2), (1, 2), (-3, 2), (-1, 2), then (3, 2)
    /// as the only half turn. The messages mark two stretches: steps 1 to 8 end with the move text,
    /// and step 9 ends with the exchange text.
    /// </summary>
    private void Strategy_16(int intStepNo, bool isPlayB)
    {
        int type = 0;
        int index = 0;

        switch (intStepNo)
        {
            case 1:
                type = -3;
                index = 2;
                maxStrategySteps = 9;
                if (isPlayB)
                {
                    DisplayArrow();
                    objBottomCone.GetComponent<Renderer>().enabled = true;
                }
                else
                {
                    EraseArrow();
                    objBottomCone.GetComponent<Renderer>().enabled = false;
                }
                break;
            case 2:
                type = 2;
                index = 0;
                break;
            case 3:
                type = 3;
                index = 2;
                break;
            case 4:
                type = -2;
                index = 0;
                break;
            case 5:
                type = 3;
                index = 2;
                break;
            case 6:
                type = 1;
                index = 2;
                break;
            case 7:
                type = -3;
                index = 2;
                break;
            case 8:
                type = -1;
                index = 2;
                // Forward play of step 8 and backward play of step 9 set the same move-complete
                // line. The position between those two steps is therefore labelled alike from
                // either direction.
                if (isPlayB)
                {
                    DisplayMessage("Exchange top side cube and right middle side cube!", "上段側面キューブを右中段側面キューブと交換する！");
                }
                else
                {
                    DisplayMessage("Complete the right lower move of top side cube!", "上段側面キューブの右下移動が完了！");
                }
                break;
            case 9:
                type = 3;
                index = 2;
                if (isPlayB)
                {
                    DisplayMessage("Complete the right lower move of top side cube!", "上段側面キューブの右下移動が完了！");
                }
                else
                {
                    DisplayMessage("Complete the exchange!", "交換完了！");
                }
                break;
        }
        if (isPlayB) type *= -1;
        // The half turn is chosen by a default branch. Only step 9 gets SetRotateVector180. Every
        // other step number, including those outside 1 to 9, gets SetRotateVector90 with whatever
        // the first switch left, which is 0 and 0 when there was no case.
        switch (intStepNo)
        {
            case 9:
                SetRotateVector180(type, index);
                break;
            default:
                SetRotateVector90(type, index);
                break;
        }
    }

    /// <summary>
    /// Nine steps with the same layout as Strategy_16: eight quarter turns (3, 2), (1, 2), (-3, 2),
    /// (-1, 2), (-3, 2), (2, 0), (3, 2), (-2, 0), then a half turn (3, 2). Left-hand texts replace
    /// Strategy_16's right-hand ones.
    /// </summary>
    private void Strategy_17(int intStepNo, bool isPlayB)
    {
        int type = 0;
        int index = 0;

        switch (intStepNo)
        {
            case 1:
                type = 3;
                index = 2;
                maxStrategySteps = 9;
                if (isPlayB)
                {
                    DisplayArrow();
                    objBottomCone.GetComponent<Renderer>().enabled = true;
                }
                else
                {
                    EraseArrow();
                    objBottomCone.GetComponent<Renderer>().enabled = false;
                }
                break;
            case 2:
                type = 1;
                index = 2;
                break;
            case 3:
                type = -3;
                index = 2;
                break;
            case 4:
                type = -1;
                index = 2;
                break;
            case 5:
                type = -3;
                index = 2;
                break;
            case 6:
                type = 2;
                index = 0;
                break;
            case 7:
                type = 3;
                index = 2;
                break;
            case 8:
                type = -2;
                index = 0;
                // As in Strategy_16, forward step 8 and backward step 9 share a text, so the step
                // 8 to 9 boundary reads the same both ways.
                if (isPlayB)
                {
                    DisplayMessage("Exchange top side cube and left middle side cube!", "上段側面キューブを左中段側面キューブと交換する！");
                }
                else
                {
                    DisplayMessage("Complete the left lower move of top side cube!", "上段側面キューブの左下移動が完了！");
                }
                break;
            case 9:
                type = 3;
                index = 2;
                if (isPlayB)
                {
                    DisplayMessage("Complete the left lower move of top side cube!", "上段側面キューブの左下移動が完了！");
                }
                else
                {
                    DisplayMessage("Complete the exchange!", "交換完了！");
                }
                break;
        }
        if (isPlayB) type *= -1;
        switch (intStepNo)
        {
            case 9:
                SetRotateVector180(type, index);
                break;
            default:
                SetRotateVector90(type, index);
                break;
        }
    }

    /// <summary>
    /// Sixteen steps, with messages at steps 1, 8, 9 and 16. Steps 10 to 16 repeat the turns of
    /// steps 1 to 7 exactly, and step 8 is the only half turn.
    /// </summary>
    private void Strategy_18(int intStepNo, bool isPlayB)
    {
        int type = 0;
        int index = 0;

        switch (intStepNo)
        {
            case 1:
                type = 1;
                index = 2;
                maxStrategySteps = 16;
                // Step 1 sets its message first and then toggles the torus in a second check of
                // the same flag. Forward play shows the first-stretch instruction and hides the
                // torus. Backward play shows the title text and the torus.
                if (isPlayB)
                {
                    DisplayMessage("Change the direction of middle side cube!", "中段側面キューブの向きを変える！");
                }
                else
                {
                    DisplayMessage("Move the target cube to top right side at first!", "まず、対象キューブを右上段側面へ移動！");
                }
                if (isPlayB)
                {
                    DisplayTorus();
                }
                else
                {
                    EraseTorus();
                }
                break;
            case 2:
                type = -3;
                index = 2;
                break;
            case 3:
                type = -1;
                index = 2;
                break;
            case 4:
                type = -3;
                index = 2;
                break;
            case 5:
                type = 2;
                index = 0;
                break;
            case 6:
                type = 3;
                index = 2;
                break;
            case 7:
                type = -2;
                index = 0;
                break;
            case 8:
                type = 3;
                index = 2;
                // Step 8 is a half turn and step 9 a quarter turn, both of (3, 2). Together they
                // give three quarter turns of the same type and index.
                if (isPlayB)
                {
                    DisplayMessage("Move the target cube to top right side at first!", "まず、対象キューブを右上段側面へ移動！");
                }
                else
                {
                    DisplayMessage("Complete the move of the target cube to top right side!", "対象キューブが右上段側面へ移動完了！");
                }
                break;
            case 9:
                type = 3;
                index = 2;
                if (isPlayB)
                {
                    DisplayMessage("Complete the move of the target cube to top right side!", "対象キューブが右上段側面へ移動完了！");
                }
                else
                {
                    DisplayMessage("Move of the target cube with the C-3 steps!", "C-3と同じ回転で対象キューブを元の位置へ戻す！");
                }
                break;
            case 10:
                type = 1;
                index = 2;
                break;
            case 11:
                type = -3;
                index = 2;
                break;
            case 12:
                type = -1;
                index = 2;
                break;
            case 13:
                type = -3;
                index = 2;
                break;
            case 14:
                type = 2;
                index = 0;
                break;
            case 15:
                type = 3;
                index = 2;
                break;
            case 16:
                type = -2;
                index = 0;
                if (isPlayB)
                {
                    DisplayMessage("Move of the target cube with the C-3 steps!", "C-3と同じ回転で対象キューブを元の位置へ戻す！");
                }
                else
                {
                    DisplayMessage("Complete the direction change!", "方向転換完了！");
                }
                break;
        }
        // Backward play of step 9 gives SetRotateVector90(-3, 2), and backward play of step 8
        // gives SetRotateVector180(-3, 2).
        if (isPlayB) type *= -1;
        switch (intStepNo)
        {
            case 8:
                SetRotateVector180(type, index);
                break;
            default:
                SetRotateVector90(type, index);
                break;
        }
    }

    /// <summary>
    /// This is the opposite-hand form of Strategy_18, with the same sixteen-step layout, the same
    /// message steps 1, 8, 9 and 16, and a half turn again at step 8. Every turn here is at index
    /// 2. Steps 10 to 16 repeat the turns of steps 1 to 7.
    /// </summary>
    private void Strategy_19(int intStepNo, bool isPlayB)
    {
        int type = 0;
        int index = 0;

        switch (intStepNo)
        {
            case 1:
                type = 2;
                index = 2;
                maxStrategySteps = 16;
                if (isPlayB)
                {
                    DisplayMessage("Change the direction of middle side cube: opposite hand!", "中段側面キューブの向きを変える：勝手違い！");
                }
                else
                {
                    DisplayMessage("Move the target cube to top right side at first!", "まず、対象キューブを右上段側面へ移動！");
                }
                if (isPlayB)
                {
                    DisplayTorus();
                }
                else
                {
                    EraseTorus();
                }
                break;
            case 2:
                type = -3;
                index = 2;
                break;
            case 3:
                type = -2;
                index = 2;
                break;
            case 4:
                type = -3;
                index = 2;
                break;
            case 5:
                type = -1;
                index = 2;
                break;
            case 6:
                type = 3;
                index = 2;
                break;
            case 7:
                type = 1;
                index = 2;
                break;
            case 8:
                type = 3;
                index = 2;
                if (isPlayB)
                {
                    DisplayMessage("Move the target cube to top right side at first!", "まず、対象キューブを右上段側面へ移動！");
                }
                else
                {
                    DisplayMessage("Complete the move of the target cube to top right side!", "対象キューブが右上段側面へ移動完了！");
                }
                break;
            case 9:
                type = 3;
                index = 2;
                if (isPlayB)
                {
                    DisplayMessage("Complete the move of the target cube to top right side!", "対象キューブが右上段側面へ移動完了！");
                }
                else
                {
                    DisplayMessage("Move of the target cube with the C-3 steps!", "C-3と同じ回転で対象キューブを元の位置へ戻す！");
                }
                break;
            case 10:
                type = 2;
                index = 2;
                break;
            case 11:
                type = -3;
                index = 2;
                break;
            case 12:
                type = -2;
                index = 2;
                break;
            case 13:
                type = -3;
                index = 2;
                break;
            case 14:
                type = -1;
                index = 2;
                break;
            case 15:
                type = 3;
                index = 2;
                break;
            case 16:
                type = 1;
                index = 2;
                if (isPlayB)
                {
                    DisplayMessage("Move of the target cube with the C-3 steps!", "C-3と同じ回転で対象キューブを元の位置へ戻す！");
                }
                else
                {
                    DisplayMessage("Complete the direction change!", "方向転換完了！");
                }
                break;
        }
        // Backward trace of step 16: type 1 becomes -1, so SetRotateVector90(-1, 2) runs.
        if (isPlayB) type *= -1;
        // Step 8 is the only half turn. Other step numbers, including unmatched ones, fall to the
        // quarter-turn default.
        switch (intStepNo)
        {
            case 8:
                SetRotateVector180(type, index);
                break;
            default:
                SetRotateVector90(type, index);
                break;
        }
    }

    /// <summary>
    /// Six quarter turns at index 2 with types 1, 3, 2, -3, -2, -1. Step 6 negates step 1, step 4
    /// negates step 2, and step 5 negates step 3. Step 1 toggles three arrows together.
    /// </summary>
    private void Strategy_20(int intStepNo, bool isPlayB)
    {
        int type = 0;
        int index = 0;

        switch (intStepNo)
        {
            case 1:
                type = 1;
                index = 2;
                maxStrategySteps = 6;
                if (isPlayB)
                {
                    DisplayArrow();
                    DisplayArrow2();
                    DisplayArrow3();
                }
                else
                {
                    EraseArrow();
                    EraseArrow2();
                    EraseArrow3();
                }
                break;
            case 2:
                type = 3;
                index = 2;
                break;
            case 3:
                type = 2;
                index = 2;
                break;
            case 4:
                type = -3;
                index = 2;
                break;
            case 5:
                type = -2;
                index = 2;
                break;
            case 6:
                type = -1;
                index = 2;
                if (isPlayB)
                {
                    DisplayMessage("Make I Strategy on top.!", "上面にＩパターンを作る！");
                }
                else
                {
                    DisplayMessage("I Strategy is complete!", "Iパターン完成！");
                }
                break;
        }
        // Backward trace of step 3: type 2 becomes -2, so SetRotateVector90(-2, 2) runs.
        if (isPlayB) type *= -1;
        // All six steps are quarter turns about index 2.
        SetRotateVector90(type, index);
    }

    /// <summary>
    /// The turns are identical to Strategy_20 step for step. Only the step 6 texts differ.
    /// </summary>
    private void Strategy_21(int intStepNo, bool isPlayB)
    {
        int type = 0;
        int index = 0;

        switch (intStepNo)
        {
            case 1:
                type = 1;
                index = 2;
                maxStrategySteps = 6;
                if (isPlayB)
                {
                    DisplayArrow();
                    DisplayArrow2();
                    DisplayArrow3();
                }
                else
                {
                    EraseArrow();
                    EraseArrow2();
                    EraseArrow3();
                }
                break;
            case 2:
                type = 3;
                index = 2;
                break;
            case 3:
                type = 2;
                index = 2;
                break;
            case 4:
                type = -3;
                index = 2;
                break;
            case 5:
                type = -2;
                index = 2;
                break;
            case 6:
                type = -1;
                index = 2;
                if (isPlayB)
                {
                    DisplayMessage("Make L Strategy from I with the same rotation D-1.!", "D-1 と同じ回転でＩからＬパターンを作る！");
                }
                else
                {
                    DisplayMessage("L Strategy is complete!", "Ｌパターン完成！");
                }
                break;
        }
        if (isPlayB) type *= -1;
        // Backward trace of step 1: type 1 becomes -1, so SetRotateVector90(-1, 2) runs, the same
        // as in Strategy_20.
        SetRotateVector90(type, index);
    }

    /// <summary>
    /// Seven steps: a half turn (3, 2) at step 1, followed at steps 2 to 7 by exactly the six
    /// quarter turns of Strategy_20. Messages are set at steps 1, 2 and 7.
    /// </summary>
    private void Strategy_22(int intStepNo, bool isPlayB)
    {
        int type = 0;
        int index = 0;

        switch (intStepNo)
        {
            case 1:
                type = 3;
                index = 2;
                maxStrategySteps = 7;
                if (isPlayB)
                {
                    DisplayArrow();
                    DisplayArrow2();
                    DisplayArrow3();
                    // Step 1 sets a message in both directions as well as toggling the arrows.
                    // Forward step 1 and backward step 2 share the half-turn text, and forward
                    // step 2 and backward step 7 share the follow-on text.
                    DisplayMessage("Make a cross Strategy from L with the similar rotation D-1.!", "D-1 と類似回転でＬから十字を作る！");
                }
                else
                {
                    EraseArrow();
                    EraseArrow2();
                    EraseArrow3();
                    DisplayMessage("Make clockwise exchange with initial 180° rotation.", "最初に180度回転して時計方向交換にする。");
                }
                break;
            case 2:
                type = 1;
                index = 2;
                if (isPlayB)
                {
                    DisplayMessage("Make clockwise exchange with initial 180° rotation.", "最初に180度回転して時計方向交換にする。");
                }
                else
                {
                    DisplayMessage("Make a cross Strategy with the same rotation D-1 after that.", "後は D-1 と同じ回転で十字を作る。");
                }
                break;
            case 3:
                type = 3;
                index = 2;
                break;
            case 4:
                type = 2;
                index = 2;
                break;
            case 5:
                type = -3;
                index = 2;
                break;
            case 6:
                type = -2;
                index = 2;
                break;
            case 7:
                type = -1;
                index = 2;
                if (isPlayB)
                {
                    DisplayMessage("Make a cross Strategy with the same rotation D-1 after that.", "後は D-1 と同じ回転で十字を作る。");
                }
                else
                {
                    DisplayMessage("A cross Strategy is complete!", "十字パターン完成！");
                }
                break;
        }
        if (isPlayB) type *= -1;
        // Only step 1 is a half turn. Backward, type 3 becomes -3 and SetRotateVector180(-3, 2)
        // runs.
        switch (intStepNo)
        {
            case 1:
                SetRotateVector180(type, index);
                break;
            default:
                SetRotateVector90(type, index);
                break;
        }
    }

    /// <summary>
    /// Ten quarter turns: (-1, 0), (-1, 2), (3, 2), (1, 0), (-3, 2), (1, 2), (3, 2), (-1, 0), (-3,
    /// 2), (1, 0). Step 1 toggles three arrows and sets a message only when played backward.
    /// </summary>
    private void Strategy_23(int intStepNo, bool isPlayB)
    {
        int type = 0;
        int index = 0;

        switch (intStepNo)
        {
            case 1:
                type = -1;
                index = 0;
                maxStrategySteps = 10;
                if (isPlayB)
                {
                    DisplayArrow();
                    DisplayArrow2();
                    DisplayArrow3();
                    DisplayMessage("Counterclockwise exchange of top 3 cubes!", "上3隅のキューブを反時計方向交換！");
                }
                else
                {
                    EraseArrow();
                    EraseArrow2();
                    EraseArrow3();
                }
                break;
            case 2:
                type = -1;
                index = 2;
                break;
            case 3:
                type = 3;
                index = 2;
                break;
            case 4:
                type = 1;
                index = 0;
                break;
            case 5:
                type = -3;
                index = 2;
                break;
            case 6:
                type = 1;
                index = 2;
                break;
            case 7:
                type = 3;
                index = 2;
                break;
            case 8:
                type = -1;
                index = 0;
                break;
            case 9:
                type = -3;
                index = 2;
                // Backward play of step 9 sets the same text as backward play of step 1. Forward
                // play of step 9 sets no message.
                if (isPlayB)
                {
                    DisplayMessage("Counterclockwise exchange of top 3 cubes!", "上3隅のキューブを反時計方向交換！");
                }
                break;
            case 10:
                type = 1;
                index = 0;
                // This message is not guarded by isPlayB, so it is set whether step 10 is played
                // forward or backward.
                DisplayMessage("1 top corner is complete at least!", "少なくとも上1隅が完全に揃う！");
                break;
        }
        if (isPlayB) type *= -1;
        // type is negated for backward play, and every step is a quarter turn.
        SetRotateVector90(type, index);
    }

    /// <summary>
    /// Ten quarter turns: (-2, 0), (-2, 2), (-3, 2), (2, 2), (3, 2), (2, 0), (-3, 2), (-2, 2), (3,
    /// 2), (2, 2). Message handling follows Strategy_23: steps 1 and 9 set the case text only
    /// backward, and step 10 sets the completion text in both directions.
    /// </summary>
    private void Strategy_24(int intStepNo, bool isPlayB)
    {
        int type = 0;
        int index = 0;

        switch (intStepNo)
        {
            case 1:
                type = -2;
                index = 0;
                maxStrategySteps = 10;
                if (isPlayB)
                {
                    DisplayArrow();
                    DisplayArrow2();
                    DisplayArrow3();
                    DisplayMessage("Clockwise exchange of top 3 cubes!", "上3隅のキューブを時計方向交換！");
                }
                else
                {
                    EraseArrow();
                    EraseArrow2();
                    EraseArrow3();
                }
                break;
            case 2:
                type = -2;
                index = 2;
                break;
            case 3:
                type = -3;
                index = 2;
                break;
            case 4:
                type = 2;
                index = 2;
                break;
            case 5:
                type = 3;
                index = 2;
                break;
            case 6:
                type = 2;
                index = 0;
                break;
            case 7:
                type = -3;
                index = 2;
                break;
            case 8:
                type = -2;
                index = 2;
                break;
            case 9:
                type = 3;
                index = 2;
                if (isPlayB)
                {
                    DisplayMessage("Clockwise exchange of top 3 cubes!", "上3隅のキューブを時計方向交換！");
                }
                break;
            case 10:
                type = 2;
                index = 2;
                DisplayMessage("1 top corner is complete at least!", "少なくとも上1隅が完全に揃う！");
                break;
        }
        // Backward trace of step 1: type -2 becomes 2, so SetRotateVector90(2, 0) runs.
        if (isPlayB) type *= -1;
        SetRotateVector90(type, index);
    }

    /// <summary>
    /// Eleven quarter turns: a first turn (-3, 2), followed at steps 2 to 11 by exactly
    /// Strategy_23's ten turns. Step 1 toggles the arrow and the bottom cone's Renderer and sets a
    /// message in each direction.
    /// </summary>
    private void Strategy_25(int intStepNo, bool isPlayB)
    {
        int type = 0;
        int index = 0;

        switch (intStepNo)
        {
            case 1:
                type = -3;
                index = 2;
                maxStrategySteps = 11;
                if (isPlayB)
                {
                    DisplayArrow();
                    objBottomCone.GetComponent<Renderer>().enabled = true;
                    DisplayMessage("Exchange of top 2 neighbour cubes!", "上2隅の隣のキューブを交換！");
                }
                else
                {
                    EraseArrow();
                    objBottomCone.GetComponent<Renderer>().enabled = false;
                    DisplayMessage("It becomes E-1 state by rotating top face!", "上面を回せば E-1 の状態になる！");
                }
                break;
            case 2:
                // Only forward play of step 2 sets a message here. It introduces the part that
                // matches Strategy_23, and backward play of step 2 sets none.
                if (isPlayB == false)
                {
                    DisplayMessage("Counterclockwise exchange of top 3 cubes!", "後は上3隅のキューブを反時計方向交換！");
                }
                type = -1;
                index = 0;
                break;
            case 3:
                type = -1;
                index = 2;
                break;
            case 4:
                type = 3;
                index = 2;
                break;
            case 5:
                type = 1;
                index = 0;
                break;
            case 6:
                type = -3;
                index = 2;
                break;
            case 7:
                type = 1;
                index = 2;
                break;
            case 8:
                type = 3;
                index = 2;
                break;
            case 9:
                type = -1;
                index = 0;
                break;
            case 10:
                type = -3;
                index = 2;
                if (isPlayB)
                {
                    DisplayMessage("Counterclockwise exchange of top 3 cubes!", "上3隅のキューブを反時計方向交換！");
                }
                break;
            case 11:
                type = 1;
                index = 0;
                // As in Strategy_23, this completion text is set in both directions of step 11.
                DisplayMessage("1 top corner is complete at least!", "少なくとも上1隅が完全に揃う！");
                break;
        }
        if (isPlayB) type *= -1;
        // Every step is a quarter turn, reversed by negating type for backward play.
        SetRotateVector90(type, index);
    }
}
