/*
 * Builds the scene for one numbered solving step of a 3x3 cube puzzle. For the chosen step it sets
 * a two-language title and message, places and shows or hides the guide arrows, torus arrows and
 * bottom cones, and writes a color code into face slots of the shared SetCubeColor array. Every
 * step first resets the whole array to 4. It then overwrites only the slots that step cares about,
 * and finally either calls PlayButton_Clicked or sets the show-rotation fields. Any overlay object
 * a step does not touch keeps the state the previously run step left it in.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class Technique : MonoBehaviour
{
    /// <summary>
    /// Takes a step number from 1 to 32. Any other value runs only the reset loop and leaves
    /// titles, messages and overlays unchanged. Each case works in the same order: title and
    /// message, then overlay placement and visibility, then its own color loop, then the autoplay
    /// trigger. So by the time PlayButton_Clicked is called or isRubikShow is set, the color array
    /// for the step is already complete.
    /// </summary>
    private void SetCubeFaceColorStrategy(int intStrategy)
    {
        // 戦略は配色でルービックキューブの状態を表現する。

        // 全キューブの全面を 4 で初期化する
        for (int k = 0; k < MaxArr; k++)
        for (int j = 0; j < MaxArr; j++)
        for (int i = 0; i < MaxArr; i++)
        for (int n = 0; n < 3; n++)
        {
            // Every element is reset because each case below writes only chosen elements. Without
            // this reset, codes from the previously shown step would survive in elements the new
            // step does not touch. For a MaxArr of 3 the four loops make 3 × 3 × 3 × 3 = 81
            // assignments: one for each cube position and each face slot n from 0 to 2.
            SetCubeColor[i, j, k, n] = 4;
        }

        // Each case runs its own four-level loop in the same k, j, i, n order. Inside one
        // iteration the if statements are checked top to bottom. When two conditions match the
        // same element, the later one decides the final value, so reordering the ifs inside a case
        // can change the result.
        switch (intStrategy)
        {
            // Cases 1 to 9 share the one-face title. In these cases only the n = 2 slot of each
            // bottom-layer cube is set to -4. The bottom layer's n = 0 and n = 1 slots, and every
            // slot of the upper layers, keep the 4 from the reset.
            case 1:
                DisplayTitle("Complete 1 face.", "1面を揃える");
                DisplayMessage("The target cube is at the bottom corner!", "対象キューブが下段コーナーにある場合！");
                // rotationArrow is written first and then assigned to the arrow's local rotation.
                // Every case that places an arrow or torus rewrites rotationArrow's eulerAngles
                // just before assigning it. Each object therefore takes the angles set immediately
                // above it, never those left over from an earlier case.
                rotationArrow.eulerAngles = new Vector3(-90.0f, 0.0f, 0.0f);
                objArrow.transform.localRotation = rotationArrow;
                objArrow.transform.localPosition = new Vector3(3.6f, 2.2f, 0.0f);
                objArrow.transform.localScale = new Vector3(1f, 1f, 1f);
                // DisplayArrow is called after position, rotation and scale are set, so the arrow
                // appears in its new pose. Case 1 does not touch the bottom arrow, the torus
                // arrows, or the second and third arrows. They stay as the previously run step
                // left them.
                DisplayArrow();
                
                // Worked trace for a MaxArr of 3. Element [2, 2, 0, 2] first matches the
                // bottom-layer condition and becomes -4. In the same iteration it then matches the
                // third condition and ends as 4. Element [2, 2, 2, 0] matches only the second
                // condition and ends as -3. Moving the third if above the first would leave that
                // bottom corner slot at -4.
                for (var k = 0; k < MaxArr; k++)
                for (var j = 0; j < MaxArr; j++)
                for (var i = 0; i < MaxArr; i++)
                for (var n = 0; n < 3; n++)
                {
                    // Targets the n = 2 slot of every bottom-layer cube (k = 0). Throughout this
                    // method the targeted writes pair n = 0 with an end value of i, n = 1 with an
                    // end value of j, and n = 2 with an end value of k.
                    if ((k == 0) && n == 2)
                        SetCubeColor[i, j, k, n] = -4;
                    // Marks -3 on the n = 0 slot of the top corner cube at the far end of both i
                    // and j. That slot lies on the i-end side of the cube.
                    if (i == MaxArr - 1 && j == MaxArr - 1 && k == MaxArr - 1 && n == 0)
                        SetCubeColor[i, j, k, n] = -3;
                    // Puts 4 back on the bottom slot of the corner cube directly below the marked
                    // one. This overrides the -4 written by the first condition in the same
                    // iteration, so that cube's bottom face keeps the reset value.
                    if (i == MaxArr - 1 && j == MaxArr - 1 && k == 0 && n == 2)
                        SetCubeColor[i, j, k, n] = 4;
                }
                // Autoplay only starts here when IsAutoPlay is true and isPlay is false. While
                // isPlay is already true the handler is not called a second time. When IsAutoPlay
                // is false nothing is started and the step only shows its colors and arrow.
                if(!isPlay && IsAutoPlay){
                    PlayButton_Clicked();
                }
                break;

            // Uses the same arrow rotation and scale as case 1, but the arrow is lowered to a y of
            // 0. The marked cube moves from the corner to the edge position j = 1. The color
            // writes differ from case 1 only in that j index.
            case 2:
                DisplayTitle("Complete 1 face.", "1面を揃える");
                DisplayMessage("The target cube is at the bottom side!", "対象キューブが下段側面にある場合！");
                rotationArrow.eulerAngles = new Vector3(-90.0f, 0.0f, 0.0f);
                objArrow.transform.localRotation = rotationArrow;
                objArrow.transform.localPosition = new Vector3(3.6f, 0.0f, 0.0f);
                objArrow.transform.localScale = new Vector3(1f, 1f, 1f);
                DisplayArrow();
                
                for (var k = 0; k < MaxArr; k++)
                for (var j = 0; j < MaxArr; j++)
                for (var i = 0; i < MaxArr; i++)
                for (var n = 0; n < 3; n++)
                {
                    if ((k == 0) && n == 2)
                        SetCubeColor[i, j, k, n] = -4;
                    // Marks -3 on the i-end slot (n = 0) of the top-layer edge cube at i = MaxArr
                    // - 1, j = 1.
                    if (i == MaxArr - 1 && j == 1 && k == MaxArr - 1 && n == 0)
                        SetCubeColor[i, j, k, n] = -3;
                    // Restores 4 on the bottom slot of the edge cube under the mark, overriding
                    // the layer-wide -4 from the first condition in this iteration.
                    if (i == MaxArr - 1 && j == 1 && k == 0 && n == 2)
                        SetCubeColor[i, j, k, n] = 4;
                }
                if(!isPlay && IsAutoPlay){
                    PlayButton_Clicked();
                }
                break;

            // The arrow is tilted to -135 degrees on x, placed at a y of 1.1 and a z of -1.1, and
            // shortened to 0.7 on its y scale.
            case 3:
                DisplayTitle("Complete 1 face.", "1面を揃える");
                DisplayMessage("The target cube is at the middle layer!", "対象キューブが中段にある場合！");
                rotationArrow.eulerAngles = new Vector3(-135.0f, 0.0f, 0.0f);
                objArrow.transform.localRotation = rotationArrow;
                objArrow.transform.localPosition = new Vector3(3.6f, 1.1f, -1.1f);
                // A y scale of 0.7 appears on every shorter arrow in this method. 1 is the default
                // length, and up to 1.4 is used for longer spans.
                objArrow.transform.localScale = new Vector3(1f, 0.7f, 1f);
                DisplayArrow();

                for (var k = 0; k < MaxArr; k++)
                for (var j = 0; j < MaxArr; j++)
                for (var i = 0; i < MaxArr; i++)
                for (var n = 0; n < 3; n++)
                {
                    if ((k == 0) && (n == 2))
                        SetCubeColor[i, j, k, n] = -4;
                    // Marks -3 on the j-end slot (n = 1) of the cube at the far ends of i and j in
                    // layer k = 1. With a MaxArr of 3, k = 1 is the middle layer, so this is a
                    // middle-layer edge cube.
                    if (i == MaxArr - 1 && j == MaxArr - 1 && k == 1 && n == 1)
                        SetCubeColor[i, j, k, n] = -3;
                    // The bottom slot kept at 4 belongs to the edge cube at i = MaxArr - 1, j = 1.
                    // It is not the corner directly under the marked middle cube.
                    if (i == MaxArr - 1 && j == 1 && k == 0 && n == 2)
                        SetCubeColor[i, j, k, n] = 4;
                }
                if(!isPlay && IsAutoPlay){
                    PlayButton_Clicked();
                }
                break;

            // Opposite-hand form of case 3. The arrow is turned 45 degrees on y and moved to x
            // 1.1, y 3.6. The marked slot on the same middle cube changes from n = 1 to n = 0.
            case 4:
                DisplayTitle("Complete 1 face.", "1面を揃える");
                DisplayMessage("The target cube is at the middle layer: opposite hand!", "対象キューブが中段にある場合：勝手違い！");
                rotationArrow.eulerAngles = new Vector3(-90.0f, 45.0f, 0.0f);
                objArrow.transform.localRotation = rotationArrow;
                objArrow.transform.localPosition = new Vector3(1.1f, 3.6f, -1.1f);
                objArrow.transform.localScale = new Vector3(1f, 0.7f, 1f);
                DisplayArrow();
                // Hides the bottom arrow. Cases 1 to 3 never touch the bottom arrow, so there it
                // keeps whatever state the previously run step left.
                EraseArrowBottom();

                for (var k = 0; k < MaxArr; k++)
                for (var j = 0; j < MaxArr; j++)
                for (var i = 0; i < MaxArr; i++)
                for (var n = 0; n < 3; n++)
                {
                    if ((k == 0) && (n == 2))
                        SetCubeColor[i, j, k, n] = -4;
                    if (i == MaxArr - 1 && j == MaxArr - 1 && k == 1 && n == 0)
                        SetCubeColor[i, j, k, n] = -3;
                    // In this case the bottom slot kept at 4 is at i = 1, j = MaxArr - 1. That is
                    // the edge next to the corner along i, not the edge used in case 3.
                    if (i == 1 && j == MaxArr - 1 && k == 0 && n == 2)
                        SetCubeColor[i, j, k, n] = 4;
                }
                if(!isPlay && IsAutoPlay){
                    PlayButton_Clicked();
                }
                break;

            // First step that sets the show-rotation fields instead of calling PlayButton_Clicked.
            // The arrow is stretched to 1.4 on y, and both the main arrow and the bottom arrow are
            // shown.
            case 5:
                DisplayTitle("Complete 1 face.", "1面を揃える");
                DisplayMessage("The target face is at the bottom corner!", "対象面が底面コーナーにある場合！");
                rotationArrow.eulerAngles = new Vector3(-90.0f, 0.0f, 0.0f);
                objArrow.transform.localRotation = rotationArrow;
                objArrow.transform.localPosition = new Vector3(3.6f, 2.2f, 1.1f);
                objArrow.transform.localScale = new Vector3(1f, 1.4f, 1f);
                DisplayArrow();
                // Shows the bottom arrow together with the main arrow. Cases 5 to 9 all make this
                // call; cases 4, 10, 14 and 16 hide it again.
                DisplayArrowBottom();

                for (var k = 0; k < MaxArr; k++)
                for (var j = 0; j < MaxArr; j++)
                for (var i = 0; i < MaxArr; i++)
                for (var n = 0; n < 3; n++)
                {
                    if ((k == 0) && (n == 2))
                        SetCubeColor[i, j, k, n] = -4;
                    // Puts -3 on the n = 2 slot of the top corner cube, the slot paired with k and
                    // facing up. Case 1 marks the same cube on its n = 0 side slot instead.
                    if (i == MaxArr - 1 && j == MaxArr - 1 && k == MaxArr - 1 && n == 2)
                        SetCubeColor[i, j, k, n] = -3;
                    if (i == MaxArr - 1 && j == MaxArr - 1 && k == 0 && n == 2)
                        SetCubeColor[i, j, k, n] = 4;
                }
                // isRubikShow is only ever set to true here. With IsAutoPlay false it keeps
                // whatever value it already had. The direction and angle below are written whether
                // or not IsAutoPlay is true.
                if (IsAutoPlay)
                {
                    isRubikShow = true;
                }
                // Cases 5 and 6 are the only ones that use direction 2. Every other case that sets
                // these fields uses 3. The angle here is 90 degrees.
                intRubikShowDirection = 2;
                fltRubikShowAngle = 90.0f;
                break;

            // Same layout as case 5, but the arrow is lowered to y = 0 and the marked cube moves
            // from the corner to the edge at j = 1.
            case 6:
                DisplayTitle("Complete 1 face.", "1面を揃える");
                DisplayMessage("The target face is at the bottom side!", "対象面が底側面にある場合！");
                rotationArrow.eulerAngles = new Vector3(-90.0f, 0.0f, 0.0f);
                objArrow.transform.localRotation = rotationArrow;
                objArrow.transform.localPosition = new Vector3(3.6f, 0.0f, 1.1f);
                objArrow.transform.localScale = new Vector3(1f, 1.4f, 1f);
                DisplayArrow();
                DisplayArrowBottom();

                for (var k = 0; k < MaxArr; k++)
                for (var j = 0; j < MaxArr; j++)
                for (var i = 0; i < MaxArr; i++)
                for (var n = 0; n < 3; n++)
                {
                    if ((k == 0) && (n == 2))
                        SetCubeColor[i, j, k, n] = -4;
                    // Marks -3 on the top (n = 2) slot of the top-layer edge at i = MaxArr - 1, j
                    // = 1. The bottom slot below it is restored to 4 by the next condition.
                    if (i == MaxArr - 1 && j == 1 && k == MaxArr - 1 && n == 2)
                        SetCubeColor[i, j, k, n] = -3;
                    if (i == MaxArr - 1 && j == 1 && k == 0 && n == 2)
                        SetCubeColor[i, j, k, n] = 4;
                }
                if (IsAutoPlay)
                {
                    isRubikShow = true;
                }
                intRubikShowDirection = 2;
                fltRubikShowAngle = 90.0f;
                break;

            // The arrow is turned 90 degrees on y, moved to the z = -3.6 side, and scaled to 0.5
            // on y. The bottom arrow is shown as well.
            case 7:
                DisplayTitle("Complete 1 face.", "1面を揃える");
                DisplayMessage("The target cube is at the top corner!", "対象キューブが上段コーナーにある場合！");
                rotationArrow.eulerAngles = new Vector3(-90.0f, 90.0f, 0.0f);
                objArrow.transform.localRotation = rotationArrow;
                objArrow.transform.localPosition = new Vector3(2.5f, 2.2f, -3.6f);
                // Short arrow with a y scale of 0.5, shared by cases 7, 8 and 9.
                objArrow.transform.localScale = new Vector3(1f, 0.5f, 1f);
                DisplayArrow();
                DisplayArrowBottom();

                for (var k = 0; k < MaxArr; k++)
                for (var j = 0; j < MaxArr; j++)
                for (var i = 0; i < MaxArr; i++)
                for (var n = 0; n < 3; n++)
                {
                    if ((k == 0) && n == 2)
                        SetCubeColor[i, j, k, n] = -4;
                    // Both writes hit the same bottom corner cube. n = 0 gets -3, and n = 2 is
                    // restored to 4 by the next condition after the layer-wide -4. For a MaxArr of
                    // 3 that cube is [2, 2, 0].
                    if (i == MaxArr - 1 && j == MaxArr - 1 && k == 0 && n == 0)
                        SetCubeColor[i, j, k, n] = -3;
                    if (i == MaxArr - 1 && j == MaxArr - 1 && k == 0 && n == 2)
                        SetCubeColor[i, j, k, n] = 4;
                }
                if(!isPlay && IsAutoPlay){
                    PlayButton_Clicked();
                }
                break;

            // Opposite-hand form of case 7. The arrow is rotated -180 on x, and the x and y
            // positions are swapped to 2.2 and 2.5. The -3 mark moves from n = 0 to n = 1 of the
            // same bottom corner.
            case 8:
                DisplayTitle("Complete 1 face.", "1面を揃える");
                DisplayMessage("The target cube is at the top corner: opposite hand!", "対象キューブが上段コーナーにある場合：勝手違い！");
                rotationArrow.eulerAngles = new Vector3(-180.0f, 90.0f, 0.0f);
                objArrow.transform.localRotation = rotationArrow;
                objArrow.transform.localPosition = new Vector3(2.2f, 2.5f, -3.6f);
                objArrow.transform.localScale = new Vector3(1f, 0.5f, 1f);
                DisplayArrow();
                DisplayArrowBottom();

                for (var k = 0; k < MaxArr; k++)
                for (var j = 0; j < MaxArr; j++)
                for (var i = 0; i < MaxArr; i++)
                for (var n = 0; n < 3; n++)
                {
                    if ((k == 0) && n == 2)
                        SetCubeColor[i, j, k, n] = -4;
                    // Marks -3 on the j-end slot of bottom corner [MaxArr - 1, MaxArr - 1, 0]. Its
                    // bottom slot is then restored to 4 by the following condition.
                    if (i == MaxArr - 1 && j == MaxArr - 1 && k == 0 && n == 1)
                        SetCubeColor[i, j, k, n] = -3;
                    if (i == MaxArr - 1 && j == MaxArr - 1 && k == 0 && n == 2)
                        SetCubeColor[i, j, k, n] = 4;
                }
                if(!isPlay && IsAutoPlay){
                    PlayButton_Clicked();
                }
                break;

            // Same arrow as case 7, but lowered to y = 0. The marked cube is the bottom edge at i
            // = MaxArr - 1, j = 1, with -3 on its i-end slot and 4 kept on its bottom slot.
            case 9:
                DisplayTitle("Complete 1 face.", "1面を揃える");
                DisplayMessage("The target cube is at the top side!", "対象キューブが上段側面にある場合！");
                rotationArrow.eulerAngles = new Vector3(-90.0f, 90.0f, 0.0f);
                objArrow.transform.localRotation = rotationArrow;
                objArrow.transform.localPosition = new Vector3(2.5f, 0.0f, -3.6f);
                objArrow.transform.localScale = new Vector3(1f, 0.5f, 1f);
                DisplayArrow();
                DisplayArrowBottom();
                // This runs after DisplayArrowBottom, so the cone stays hidden in this step even
                // if that call had turned it on. Case 10 enables the cone renderer again.
                objBottomCone.GetComponent<Renderer>().enabled = false;

                for (var k = 0; k < MaxArr; k++)
                for (var j = 0; j < MaxArr; j++)
                for (var i = 0; i < MaxArr; i++)
                for (var n = 0; n < 3; n++)
                {
                    if ((k == 0) && n == 2)
                        SetCubeColor[i, j, k, n] = -4;
                    // n = 0 and n = 2 of the same edge cube get -3 and 4. The 4 overrides the
                    // layer-wide -4 written earlier in this iteration.
                    if (i == MaxArr - 1 && j == 1 && k == 0 && n == 0)
                        SetCubeColor[i, j, k, n] = -3;
                    if (i == MaxArr - 1 && j == 1 && k == 0 && n == 2)
                        SetCubeColor[i, j, k, n] = 4;
                }
                if(!isPlay && IsAutoPlay){
                    PlayButton_Clicked();
                }
                break;

            // Cases 10 to 15 share the one-layer title, and their loops set all three slots of
            // every bottom-layer cube to -4, not only n = 2. The cone renderer is turned back on
            // here, undoing the hiding done in case 9.
            case 10:
                DisplayTitle("Complete 1 layer.", "1面と側面1段を揃える");
                DisplayMessage("Exchange neighbor top side cubes!", "上段側面の隣のキューブを交換する！");
                rotationArrow.eulerAngles = new Vector3(0.0f, 0.0f, 45.0f);
                objArrow.transform.localRotation = rotationArrow;
                objArrow.transform.localPosition = new Vector3(1.1f, 1.1f, -3.6f);
                objArrow.transform.localScale = new Vector3(1f, 0.7f, 1f);
                DisplayArrow();
                // Re-enables the cone before EraseArrowBottom. The cone has its own renderer flag,
                // set directly here, separate from the bottom arrow's Display and Erase calls.
                objBottomCone.GetComponent<Renderer>().enabled = true;
                EraseArrowBottom();

                for (var k = 0; k < MaxArr; k++)
                for (var j = 0; j < MaxArr; j++)
                for (var i = 0; i < MaxArr; i++)
                for (var n = 0; n < 3; n++)
                {
                    // With no n test, every face slot of each k = 0 cube becomes -4. For a MaxArr
                    // of 3 that is 9 × 3 = 27 slots.
                    if ((k == 0))
                        SetCubeColor[i, j, k, n] = -4;
                    // Two neighboring bottom edges are marked. The edge at i = 1, j = MaxArr - 1
                    // gets 1 on its j-end slot, and the edge at i = MaxArr - 1, j = 1 gets 2 on
                    // its i-end slot.
                    if (i == 1 && j == MaxArr - 1 && k == 0 && n == 1)
                        SetCubeColor[i, j, k, n] = 1;
                    if (i == MaxArr - 1 && j == 1 && k == 0 && n == 0)
                        SetCubeColor[i, j, k, n] = 2;
                }
                if(!isPlay && IsAutoPlay){
                    PlayButton_Clicked();
                }
                break;

            // Opposite top-side exchange. The arrow is placed at the center of the z = -3.6 side
            // and rotated 90 degrees on z. There is no EraseArrowBottom call here, so the bottom
            // arrow keeps the state the previously run step gave it.
            case 11:
                DisplayTitle("Complete 1 layer.", "1面と側面1段を揃える");
                DisplayMessage("Exchange opposed top side cubes!", "対向する上段側面のキューブを交換する！");
                rotationArrow.eulerAngles = new Vector3(0.0f, 0.0f, 90.0f);
                objArrow.transform.localRotation = rotationArrow;
                objArrow.transform.localPosition = new Vector3(0.0f, 0.0f, -3.6f);
                objArrow.transform.localScale = new Vector3(1f, 1f, 1f);
                DisplayArrow();
                // Turns the cone on again. Cases 10 through 14 set this renderer to true in every
                // case.
                objBottomCone.GetComponent<Renderer>().enabled = true;

                for (var k = 0; k < MaxArr; k++)
                for (var j = 0; j < MaxArr; j++)
                for (var i = 0; i < MaxArr; i++)
                for (var n = 0; n < 3; n++)
                {
                    if ((k == 0))
                        SetCubeColor[i, j, k, n] = -4;
                    // The two opposite edges along i are marked with the same magnitude and
                    // opposite signs: 1 at i = 0 and -1 at i = MaxArr - 1, both on their i-end
                    // slots in the bottom layer.
                    if (i == 0 && j == 1 && k == 0 && n == 0)
                        SetCubeColor[i, j, k, n] = 1;
                    if (i == MaxArr - 1 && j == 1 && k == 0 && n == 0)
                        SetCubeColor[i, j, k, n] = -1;
                }
                if (IsAutoPlay)
                {
                    isRubikShow = true;
                }
                // Direction 3 with an angle of -100 degrees. This is the only case that uses -100.
                intRubikShowDirection = 3;
                fltRubikShowAngle = -100.0f;
                break;

            // Opposite-hand form of case 10. The arrow is rotated -45 degrees on z and placed at x
            // 1.1, y -1.1.
            case 12:
                DisplayTitle("Complete 1 layer.", "1面と側面1段を揃える");
                DisplayMessage("Exchange neighbor top side cubes: opposite hand!", "上段側面の隣のキューブを交換する：勝手違い！");
                rotationArrow.eulerAngles = new Vector3(0.0f, 0.0f, -45.0f);
                objArrow.transform.localRotation = rotationArrow;
                objArrow.transform.localPosition = new Vector3(1.1f, -1.1f, -3.6f);
                objArrow.transform.localScale = new Vector3(1f, 0.7f, 1f);
                DisplayArrow();
                objBottomCone.GetComponent<Renderer>().enabled = true;

                for (var k = 0; k < MaxArr; k++)
                for (var j = 0; j < MaxArr; j++)
                for (var i = 0; i < MaxArr; i++)
                for (var n = 0; n < 3; n++)
                {
                    if ((k == 0))
                        SetCubeColor[i, j, k, n] = -4;
                    // The bottom edge at i = 1, j = 0 gets 1 on its j-end slot, and the edge at i
                    // = MaxArr - 1, j = 1 gets -2 on its i-end slot.
                    if (i == 1 && j == 0 && k == 0 && n == 1)
                        SetCubeColor[i, j, k, n] = 1;
                    if (i == MaxArr - 1 && j == 1 && k == 0 && n == 0)
                        SetCubeColor[i, j, k, n] = -2;
                }
                if (IsAutoPlay)
                {
                    isRubikShow = true;
                }
                intRubikShowDirection = 3;
                fltRubikShowAngle = 90.0f;
                break;

            // Diagonal corner exchange on the bottom layer. The arrow sits at the center, is
            // rotated 45 degrees on z, and is stretched to 1.3 on y.
            case 13:
                DisplayTitle("Complete 1 layer.", "1面と側面1段を揃える");
                DisplayMessage("Exchange opposed top corner cubes!", "対向する上段コーナーキューブを交換する！");
                rotationArrow.eulerAngles = new Vector3(0, 0.0f, 45.0f);
                objArrow.transform.localRotation = rotationArrow;
                objArrow.transform.localPosition = new Vector3(0.0f, 0.0f, -3.6f);
                // The 1.3 y scale is the length used for the arrows centered at (0, 0) and rotated
                // 45 or 135 degrees (cases 13 and 26).
                objArrow.transform.localScale = new Vector3(1f, 1.3f, 1f);
                DisplayArrow();
                objBottomCone.GetComponent<Renderer>().enabled = true;

                for (var k = 0; k < MaxArr; k++)
                for (var j = 0; j < MaxArr; j++)
                for (var i = 0; i < MaxArr; i++)
                for (var n = 0; n < 3; n++)
                {
                    if ((k == 0))
                        SetCubeColor[i, j, k, n] = -4;
                    // Corner (MaxArr - 1, 0) gets -1 on n = 0 and 2 on n = 1. Corner (0, MaxArr -
                    // 1) gets 1 on n = 0 and -2 on n = 1. Both corners keep -4 on their bottom
                    // slot.
                    if (i == MaxArr - 1 && j == 0 && k == 0 && n == 0)
                        SetCubeColor[i, j, k, n] = -1;
                    if (i == MaxArr - 1 && j == 0 && k == 0 && n == 1)
                        SetCubeColor[i, j, k, n] = 2;
                    if (i == 0 && j == MaxArr - 1 && k == 0 && n == 0)
                        SetCubeColor[i, j, k, n] = 1;
                    if (i == 0 && j == MaxArr - 1 && k == 0 && n == 1)
                        SetCubeColor[i, j, k, n] = -2;
                }
                if (IsAutoPlay)
                {
                    isRubikShow = true;
                }
                intRubikShowDirection = 3;
                fltRubikShowAngle = 180.0f;
                break;

            // Neighbor corner exchange. The arrow is placed at y -2.2, rotated 90 degrees on z,
            // and the bottom arrow is hidden.
            case 14:
                DisplayTitle("Complete 1 layer.", "1面と側面1段を揃える");
                DisplayMessage("Exchange neighbor top corner cubes!", "隣の上段コーナーキューブを交換する！");
                rotationArrow.eulerAngles = new Vector3(0.0f, 0.0f, 90.0f);
                objArrow.transform.localRotation = rotationArrow;
                objArrow.transform.localPosition = new Vector3(0.0f, -2.2f, -3.6f);
                objArrow.transform.localScale = new Vector3(1f, 1f, 1f);
                DisplayArrow();
                objBottomCone.GetComponent<Renderer>().enabled = true;
                // Hides the bottom arrow again after cases 11 to 13, which do not call Display or
                // Erase for it.
                EraseArrowBottom();

                for (var k = 0; k < MaxArr; k++)
                for (var j = 0; j < MaxArr; j++)
                for (var i = 0; i < MaxArr; i++)
                for (var n = 0; n < 3; n++)
                {
                    if ((k == 0))
                        SetCubeColor[i, j, k, n] = -4;
                    // Both corners on the j = 0 side are marked. Corner (MaxArr - 1, 0) gets -2
                    // and -1 on n = 0 and n = 1. Corner (0, 0) gets -2 and 1.
                    if (i == MaxArr - 1 && j == 0 && k == 0 && n == 0)
                        SetCubeColor[i, j, k, n] = -2;
                    if (i == MaxArr - 1 && j == 0 && k == 0 && n == 1)
                        SetCubeColor[i, j, k, n] = -1;
                    if (i == 0 && j == 0 && k == 0 && n == 0)
                        SetCubeColor[i, j, k, n] = -2;
                    if (i == 0 && j == 0 && k == 0 && n == 1)
                        SetCubeColor[i, j, k, n] = 1;
                }
                if (IsAutoPlay)
                {
                    isRubikShow = true;
                }
                intRubikShowDirection = 3;
                fltRubikShowAngle = 170.0f;
                break;

            // Final one-layer step. The bottom layer is -4 and the four middle-layer edges (k = 1)
            // each get a code on their outward slot. The bottom cylinder is moved and resized, the
            // bottom arrow is shown, and the cone is hidden.
            case 15:
                DisplayTitle("Complete lower 2 layers.", "下２段を揃える");
                DisplayMessage("Make 凸 shape side by turn the cube upside down!", "全体を上下逆転して側面に凸形状を作る！");
                rotationArrow.eulerAngles = new Vector3(0.0f, 0.0f, 90.0f);
                objArrow.transform.localRotation = rotationArrow;
                objArrow.transform.localPosition = new Vector3(1.6f, 3.6f, 0.0f);
                objArrow.transform.localScale = new Vector3(1f, 1f, 1f);
                // Only this case moves or rescales objBottomCylinder in this method. Every later
                // step keeps this position (-1.5, -2.0, 0) and scale (0.25, 1.5, 0.25).
                objBottomCylinder.transform.localPosition = new Vector3(-1.5f, -2.0f, 0f);
                objBottomCylinder.transform.localScale = new Vector3(0.25f, 1.5f, 0.25f);
                DisplayArrow();
                DisplayArrowBottom();
                objBottomCone.GetComponent<Renderer>().enabled = false;

                for (var k = 0; k < MaxArr; k++)
                for (var j = 0; j < MaxArr; j++)
                for (var i = 0; i < MaxArr; i++)
                for (var n = 0; n < 3; n++)
                {
                    // Only the bottom layer is set to -4. The middle-layer edges marked below sit
                    // in k = 1, which keeps 4 everywhere else.
                    if ((k == 0))
                        SetCubeColor[i, j, k, n] = -4;
                    // For a MaxArr of 3 the four middle edges are (2, 1), (1, 0), (0, 1) and (1,
                    // 2) in k = 1. They receive 2, 1, -2 and -1 in that order, each on the slot
                    // that faces outward along i or j.
                    if (i == MaxArr - 1 && j == 1 && k == 1 && n == 0)
                        SetCubeColor[i, j, k, n] = 2;
                    if (i == 1 && j == 0 && k == 1 && n == 1)
                        SetCubeColor[i, j, k, n] = 1;
                    if (i == 0 && j == 1 && k == 1 && n == 0)
                        SetCubeColor[i, j, k, n] = -2;
                    if (i == 1 && j == MaxArr - 1 && k == 1 && n == 1)
                        SetCubeColor[i, j, k, n] = -1;
                }
                if (IsAutoPlay)
                {
                    isRubikShow = true;
                }
                intRubikShowDirection = 3;
                fltRubikShowAngle = 170.0f;
                break;

            // Cases 16 to 28 fill both the bottom layer and k = 1 with -4 before marking. Here the
            // middle edge at (MaxArr - 1, 0, 1) and a top edge are marked, the cone is shown, and
            // the bottom arrow is hidden.
            case 16:
                DisplayTitle("Complete lower 2 layers.", "下２段を揃える");
                DisplayMessage("Exchange top side cube and right middle side cube!", "上段側面キューブを右中段側面キューブと交換する！");
                rotationArrow.eulerAngles = new Vector3(-135.0f, 0.0f, 0.0f);
                objArrow.transform.localRotation = rotationArrow;
                objArrow.transform.localPosition = new Vector3(3.6f, -1.1f, 1.1f);
                objArrow.transform.localScale = new Vector3(1f, 0.7f, 1f);
                DisplayArrow();
                objBottomCone.GetComponent<Renderer>().enabled = true;
                EraseArrowBottom();

                for (var k = 0; k < MaxArr; k++)
                for (var j = 0; j < MaxArr; j++)
                for (var i = 0; i < MaxArr; i++)
                for (var n = 0; n < 3; n++)
                {
                    // The single | is the non-short-circuit OR on bools. Both sides are plain
                    // comparisons, so the result is the same as with ||. For a MaxArr of 3 this
                    // covers 2 × 9 × 3 = 54 of the 81 slots.
                    if ((k == 0 | k == 1))
                        SetCubeColor[i, j, k, n] = -4;
                    if (i == MaxArr - 1 && j == 0 && k == 1 && n == 0)
                        SetCubeColor[i, j, k, n] = 3;
                    if (i == MaxArr - 1 && j == 0 && k == 1 && n == 1)
                        SetCubeColor[i, j, k, n] = 1;
                    // The top-layer edge at i = MaxArr - 1, j = 1 gets 1 on its i-end slot and -2
                    // on its top slot. The middle edge above has 3 on n = 0 and 1 on n = 1.
                    if (i == MaxArr - 1 && j == 1 && k == MaxArr - 1 && n == 0) // top
                        SetCubeColor[i, j, k, n] = 1;
                    if (i == MaxArr - 1 && j == 1 && k == MaxArr - 1 && n == 2) // top
                        SetCubeColor[i, j, k, n] = -2;
                }
                if(!isPlay && IsAutoPlay){
                    PlayButton_Clicked();
                }
                break;

            // Left-hand counterpart of case 16. The arrow is rotated 90 on z and 45 on y and
            // placed at y -3.6. The same middle edge is marked with swapped codes: -2 on n = 0 and
            // 3 on n = 1.
            case 17:
                DisplayTitle("Complete lower 2 layers.", "下２段を揃える");
                DisplayMessage("Exchange top side cube and left middle side cube!", "上段側面キューブを左中段側面キューブと交換する！");
                rotationArrow.eulerAngles = new Vector3(0f, 45f, 90f);
                objArrow.transform.localRotation = rotationArrow;
                objArrow.transform.localPosition = new Vector3(1.1f, -3.6f, 1.1f);
                objArrow.transform.localScale = new Vector3(1f, 0.7f, 1f);
                DisplayArrow();
                objBottomCone.GetComponent<Renderer>().enabled = true;
                // Hides the torus arrow. Cases 18 and 19 show it, and cases 16 and 17 do not
                // otherwise touch it.
                EraseTorus();

                for (var k = 0; k < MaxArr; k++)
                for (var j = 0; j < MaxArr; j++)
                for (var i = 0; i < MaxArr; i++)
                for (var n = 0; n < 3; n++)
                {
                    if ((k == 0 | k == 1))
                        SetCubeColor[i, j, k, n] = -4;
                    if (i == MaxArr - 1 && j == 0 && k == 1 && n == 0)
                        SetCubeColor[i, j, k, n] = -2;
                    if (i == MaxArr - 1 && j == 0 && k == 1 && n == 1)
                        SetCubeColor[i, j, k, n] = 3;
                    // The marked top edge is at i = 1, j = 0. It gets -2 on its j-end slot and 1
                    // on its top slot.
                    if (i == 1 && j == 0 && k == MaxArr - 1 && n == 1) // top
                        SetCubeColor[i, j, k, n] = -2;
                    if (i == 1 && j == 0 && k == MaxArr - 1 && n == 2) // top
                        SetCubeColor[i, j, k, n] = 1;
                }
                if(!isPlay && IsAutoPlay){
                    PlayButton_Clicked();
                }
                break;

            // This step uses the torus arrow instead of a straight arrow, with rotationArrow
            // supplying its angles. EraseArrow hides the main arrow, and the cone renderer is
            // turned off.
            case 18:
                DisplayTitle("Complete lower 2 layers.", "下２段を揃える");
                DisplayMessage("Change the direction of middle side cube!", "中段側面キューブの向きを変える！");
                rotationArrow.eulerAngles = new Vector3(45f, 90f, 0f);
                // The torus arrow's rotation comes from the same rotationArrow field that the
                // straight arrows use. It is rewritten just above, so no straight-arrow angle
                // carries over.
                objTorusArrow.transform.localRotation = rotationArrow;
                objTorusArrow.transform.localPosition = new Vector3(3.6f, -3.6f, 0f);
                objTorusArrow.transform.localScale = new Vector3(1f, 1f, 1f);
                DisplayTorus();
                EraseArrow();
                objBottomCone.GetComponent<Renderer>().enabled = false;

                for (var k = 0; k < MaxArr; k++)
                for (var j = 0; j < MaxArr; j++)
                for (var i = 0; i < MaxArr; i++)
                for (var n = 0; n < 3; n++)
                {
                    if ((k == 0 | k == 1))
                        SetCubeColor[i, j, k, n] = -4;
                    // Only the middle edge at (MaxArr - 1, 0, 1) is marked: 1 on its j-end slot
                    // and -2 on its i-end slot. No top cube is marked in this step.
                    if (i == MaxArr - 1 && j == 0 && k == 1 && n == 1)
                        SetCubeColor[i, j, k, n] = 1;
                    if (i == MaxArr - 1 && j == 0 && k == 1 && n == 0)
                        SetCubeColor[i, j, k, n] = -2;
                }
                if(!isPlay && IsAutoPlay){
                    PlayButton_Clicked();
                }
                break;

            // Opposite-hand form of case 18. The torus is mirrored to y 3.6 with -45 on x. Besides
            // the main arrow, this step also hides the second and third arrows, so arriving here
            // from steps 20 and later leaves none of the straight arrows visible.
            case 19:
                DisplayTitle("Complete lower 2 layers.", "下２段を揃える");
                DisplayMessage("Change the direction of middle side cube: opposite hand!", "中段側面キューブの向きを変える：勝手違い！");
                rotationArrow.eulerAngles = new Vector3(-45f, 90f, 0f);
                objTorusArrow.transform.localRotation = rotationArrow;
                objTorusArrow.transform.localPosition = new Vector3(3.6f, 3.6f, 0f);
                objTorusArrow.transform.localScale = new Vector3(1f, 1f, 1f);
                DisplayTorus();
                EraseArrow();
                // EraseArrow2 and EraseArrow3 run even though no earlier case shows those arrows.
                // After this case all three straight arrows are hidden, whatever step ran before.
                EraseArrow2();
                EraseArrow3();
                objBottomCone.GetComponent<Renderer>().enabled = false;

                for (var k = 0; k < MaxArr; k++)
                for (var j = 0; j < MaxArr; j++)
                for (var i = 0; i < MaxArr; i++)
                for (var n = 0; n < 3; n++)
                {
                    if ((k == 0 | k == 1))
                        SetCubeColor[i, j, k, n] = -4;
                    // The marked middle edge is at the far ends of i and j. It gets 1 on its j-end
                    // slot and 2 on its i-end slot.
                    if (i == MaxArr - 1 && j == MaxArr - 1 && k == 1 && n == 1)
                        SetCubeColor[i, j, k, n] = 1;
                    if (i == MaxArr - 1 && j == MaxArr - 1 && k == 1 && n == 0)
                        SetCubeColor[i, j, k, n] = 2;
                }
                if (IsAutoPlay)
                {
                    isRubikShow = true;
                }
                // Direction 3 with an angle of -90 degrees, the same pair as case 21.
                intRubikShowDirection = 3;
                fltRubikShowAngle = -90.0f;
                break;

            // Steps 20 to 32 work on the top face, placing their arrows on the z = 3.6 side. Three
            // arrows are positioned, each using rotationArrow rewritten just before it is applied,
            // and the torus arrow is hidden.
            case 20:
                DisplayTitle("Make a cross Strategy on top.", "上面に十字パターンを作る");
                DisplayMessage("Make I Strategy on top with counterclockwise exchange.!", "反時計方向交換で上面にＩパターンを作る！");
                rotationArrow.eulerAngles = new Vector3(0.0f, 0.0f, 90.0f);
                objArrow.transform.localRotation = rotationArrow;
                objArrow.transform.localPosition = new Vector3(0.0f, 0.0f, 3.6f);
                objArrow.transform.localScale = new Vector3(1f, 0.9f, 1f);
                DisplayArrow();
                // The second and third arrows are short (0.6 on y) and placed at ±1.2 offsets.
                // Their rotations of -135 and -45 degrees turn them toward the center.
                rotationArrow.eulerAngles = new Vector3(0.0f, 0.0f, -135.0f);
                objArrow2.transform.localRotation = rotationArrow;
                objArrow2.transform.localPosition = new Vector3(1.2f, 1.2f, 3.6f);
                objArrow2.transform.localScale = new Vector3(1f, 0.6f, 1f);
                DisplayArrow2();
                rotationArrow.eulerAngles = new Vector3(0.0f, 0.0f, -45f);
                objArrow3.transform.localRotation = rotationArrow;
                objArrow3.transform.localPosition = new Vector3(-1.2f, 1.2f, 3.6f);
                objArrow3.transform.localScale = new Vector3(1f, 0.6f, 1f);
                DisplayArrow3();
                EraseTorus();

                for (var k = 0; k < MaxArr; k++)
                for (var j = 0; j < MaxArr; j++)
                for (var i = 0; i < MaxArr; i++)
                for (var n = 0; n < 3; n++)
                {
                    // Both lower layers are -4. The top layer keeps 4 except for the slots marked
                    // below.
                    if ((k == 0 | k == 1))
                        SetCubeColor[i, j, k, n] = -4;
                    // The top-layer writes use the literal indices 0, 1 and 2. The literal 2 names
                    // the same layer as MaxArr - 1 only when MaxArr is 3. Here 3 goes on the
                    // center's top slot and on the outward side slot of each of the four top
                    // edges.
                    if (i == 1 && j == 1 && k == MaxArr - 1 && n == 2) // top
                        SetCubeColor[i, j, k, n] = 3;
                    if (i == 2 && j == 1 && k == MaxArr - 1 && n == 0) // top
                        SetCubeColor[i, j, k, n] = 3;
                    if (i == 1 && j == 0 && k == MaxArr - 1 && n == 1) // top
                        SetCubeColor[i, j, k, n] = 3;
                    if (i == 1 && j == MaxArr - 1 && k == MaxArr - 1 && n == 1) // top
                        SetCubeColor[i, j, k, n] = 3;
                    if (i == 0 && j == 1 && k == MaxArr - 1 && n == 0) // top
                        SetCubeColor[i, j, k, n] = 3;
                }
                if (IsAutoPlay)
                {
                    isRubikShow = true;
                }
                intRubikShowDirection = 3;
                fltRubikShowAngle = -180.0f;
                break;

            // Same three arrows as case 20. The top row at j = 1 gets 3 on all three top slots,
            // and the edges at j = 0 and j = MaxArr - 1 get 3 on their j-end side slots.
            case 21:
                DisplayTitle("Make a cross Strategy on top.", "上面に十字パターンを作る");
                DisplayMessage("Make L Strategy from I with the same rotation D-1.!", "D-1 と同じ回転でＩからＬパターンを作る！");
                rotationArrow.eulerAngles = new Vector3(0.0f, 0.0f, 90.0f);
                objArrow.transform.localRotation = rotationArrow;
                objArrow.transform.localPosition = new Vector3(0.0f, 0.0f, 3.6f);
                objArrow.transform.localScale = new Vector3(1f, 0.9f, 1f);
                DisplayArrow();
                rotationArrow.eulerAngles = new Vector3(0.0f, 0.0f, -135.0f);
                objArrow2.transform.localRotation = rotationArrow;
                objArrow2.transform.localPosition = new Vector3(1.2f, 1.2f, 3.6f);
                objArrow2.transform.localScale = new Vector3(1f, 0.6f, 1f);
                DisplayArrow2();
                rotationArrow.eulerAngles = new Vector3(0.0f, 0.0f, -45f);
                objArrow3.transform.localRotation = rotationArrow;
                objArrow3.transform.localPosition = new Vector3(-1.2f, 1.2f, 3.6f);
                objArrow3.transform.localScale = new Vector3(1f, 0.6f, 1f);
                DisplayArrow3();

                for (var k = 0; k < MaxArr; k++)
                for (var j = 0; j < MaxArr; j++)
                for (var i = 0; i < MaxArr; i++)
                for (var n = 0; n < 3; n++)
                {
                    if ((k == 0 | k == 1))
                        SetCubeColor[i, j, k, n] = -4;
                    // Top slots along i at j = 1, from i = 0 to i = 2, all get 3. Together with
                    // the two j-end side marks below, this lays out the row the step starts from.
                    if (i == 0 && j == 1 && k == MaxArr - 1 && n == 2) // top
                        SetCubeColor[i, j, k, n] = 3;
                    if (i == 1 && j == 1 && k == MaxArr - 1 && n == 2) // top
                        SetCubeColor[i, j, k, n] = 3;
                    if (i == 2 && j == 1 && k == MaxArr - 1 && n == 2) // top
                        SetCubeColor[i, j, k, n] = 3;
                    if (i == 1 && j == MaxArr - 1 && k == MaxArr - 1 && n == 1) // top
                        SetCubeColor[i, j, k, n] = 3;
                    if (i == 1 && j == 0 && k == MaxArr - 1 && n == 1) // top
                        SetCubeColor[i, j, k, n] = 3;
                }
                if (IsAutoPlay)
                {
                    isRubikShow = true;
                }
                intRubikShowDirection = 3;
                fltRubikShowAngle = -90.0f;
                break;

            // Arrow angles and positions differ from cases 20 and 21: the main arrow is at 180,
            // the others at -45 and 45. Top slots set to 3: the j = 1 row from i = 1 to 2, plus
            // the edge at j = MaxArr - 1. Side slots set to 3: n = 0 at i = 0 and n = 1 at j = 0.
            case 22:
                DisplayTitle("Make a cross Strategy on top.", "上面に十字パターンを作る");
                DisplayMessage("Make a cross Strategy from L with the similar rotation D-1.!", "D-1 と類似回転でＬから十字を作る！");
                rotationArrow.eulerAngles = new Vector3(0.0f, 0.0f, 180f);
                objArrow.transform.localRotation = rotationArrow;
                objArrow.transform.localPosition = new Vector3(0.0f, 0.0f, 3.6f);
                objArrow.transform.localScale = new Vector3(1f, 0.9f, 1f);
                DisplayArrow();
                rotationArrow.eulerAngles = new Vector3(0.0f, 0.0f, -45f);
                objArrow2.transform.localRotation = rotationArrow;
                objArrow2.transform.localPosition = new Vector3(1.2f, -1.2f, 3.6f);
                objArrow2.transform.localScale = new Vector3(1f, 0.6f, 1f);
                DisplayArrow2();
                rotationArrow.eulerAngles = new Vector3(0.0f, 0.0f, 45f);
                objArrow3.transform.localRotation = rotationArrow;
                objArrow3.transform.localPosition = new Vector3(1.2f, 1.2f, 3.6f);
                objArrow3.transform.localScale = new Vector3(1f, 0.6f, 1f);
                DisplayArrow3();

                for (var k = 0; k < MaxArr; k++)
                for (var j = 0; j < MaxArr; j++)
                for (var i = 0; i < MaxArr; i++)
                for (var n = 0; n < 3; n++)
                {
                    if ((k == 0 | k == 1))
                        SetCubeColor[i, j, k, n] = -4;
                    // The top-slot writes at (1, MaxArr - 1), (1, 1) and (2, 1) combine with side
                    // marks on the other two edges. The edge at i = 0 and the edge at j = 0 keep 4
                    // on their top slots.
                    if (i == 1 && j == MaxArr - 1 && k == MaxArr - 1 && n == 2) // top
                        SetCubeColor[i, j, k, n] = 3;
                    if (i == 1 && j == 1 && k == MaxArr - 1 && n == 2) // top
                        SetCubeColor[i, j, k, n] = 3;
                    if (i == 2 && j == 1 && k == MaxArr - 1 && n == 2) // top
                        SetCubeColor[i, j, k, n] = 3;
                    if (i == 0 && j == 1 && k == MaxArr - 1 && n == 0) // top
                        SetCubeColor[i, j, k, n] = 3;
                    if (i == 1 && j == 0 && k == MaxArr - 1 && n == 1) // top
                        SetCubeColor[i, j, k, n] = 3;
                }
                if (IsAutoPlay)
                {
                    isRubikShow = true;
                }
                intRubikShowDirection = 3;
                fltRubikShowAngle = 100.0f;
                break;

            // From here to case 28, the top center and all four top edges get 3 on n = 2, and each
            // top corner gets a code in each of its three slots. For a MaxArr of 3 that is 5
            // center-and-edge writes plus 4 × 3 = 12 corner writes.
            case 23:
                DisplayTitle("Complete the top 4 corner's position.", "上４隅の位置を揃える");
                DisplayMessage("Counterclockwise exchange of top 3 cubes!", "上3隅のキューブを反時計方向交換！");
                rotationArrow.eulerAngles = new Vector3(0.0f, 0.0f, 90.0f);
                objArrow.transform.localRotation = rotationArrow;
                objArrow.transform.localPosition = new Vector3(0.0f, -2.2f, 3.6f);
                objArrow.transform.localScale = new Vector3(1f, 0.9f, 1f);
                DisplayArrow();
                rotationArrow.eulerAngles = new Vector3(0.0f, 0.0f, -180.0f);
                objArrow2.transform.localRotation = rotationArrow;
                objArrow2.transform.localPosition = new Vector3(2.2f, 0.0f, 3.6f);
                objArrow2.transform.localScale = new Vector3(1f, 0.9f, 1f);
                DisplayArrow2();
                rotationArrow.eulerAngles = new Vector3(0.0f, 0.0f, -45f);
                objArrow3.transform.localRotation = rotationArrow;
                objArrow3.transform.localPosition = new Vector3(0.0f, 0.0f, 3.6f);
                objArrow3.transform.localScale = new Vector3(1f, 1.1f, 1f);
                DisplayArrow3();

                for (var k = 0; k < MaxArr; k++)
                for (var j = 0; j < MaxArr; j++)
                for (var i = 0; i < MaxArr; i++)
                for (var n = 0; n < 3; n++)
                {
                    if ((k == 0 | k == 1))
                        SetCubeColor[i, j, k, n] = -4;
                    // The first five writes give 3 to the top slot of the center and of the four
                    // top edges. They are repeated identically in cases 24 to 32.
                    if (i == 0 && j == 1 && k == MaxArr - 1 && n == 2) // top
                        SetCubeColor[i, j, k, n] = 3;
                    if (i == 1 && j == 1 && k == MaxArr - 1 && n == 2) // top
                        SetCubeColor[i, j, k, n] = 3;
                    if (i == 2 && j == 1 && k == MaxArr - 1 && n == 2) // top
                        SetCubeColor[i, j, k, n] = 3;
                    if (i == 1 && j == 0 && k == MaxArr - 1 && n == 2) // top
                        SetCubeColor[i, j, k, n] = 3;
                    if (i == 1 && j == 2 && k == MaxArr - 1 && n == 2) // top
                        SetCubeColor[i, j, k, n] = 3;
                    // Corner (0, 2) gets 3, -1, 2 in slots n = 0, 1, 2. Corner (0, 0) gets 1, 2,
                    // 3. Corner (2, 0) gets -2, -1, 3. Corner (2, 2) gets 3, -2, 1. Each corner
                    // carries exactly one 3.
                    if (i == 0 && j == 2 && k == MaxArr - 1 && n == 0) // top
                        SetCubeColor[i, j, k, n] = 3;
                    if (i == 0 && j == 2 && k == MaxArr - 1 && n == 1) // top
                        SetCubeColor[i, j, k, n] = -1;
                    if (i == 0 && j == 2 && k == MaxArr - 1 && n == 2) // top
                        SetCubeColor[i, j, k, n] = 2;
                    if (i == 0 && j == 0 && k == MaxArr - 1 && n == 0) // top
                        SetCubeColor[i, j, k, n] = 1;
                    if (i == 0 && j == 0 && k == MaxArr - 1 && n == 1) // top
                        SetCubeColor[i, j, k, n] = 2;
                    if (i == 0 && j == 0 && k == MaxArr - 1 && n == 2) // top
                        SetCubeColor[i, j, k, n] = 3;
                    if (i == 2 && j == 0 && k == MaxArr - 1 && n == 0) // top
                        SetCubeColor[i, j, k, n] = -2;
                    if (i == 2 && j == 0 && k == MaxArr - 1 && n == 1) // top
                        SetCubeColor[i, j, k, n] = -1;
                    if (i == 2 && j == 0 && k == MaxArr - 1 && n == 2) // top
                        SetCubeColor[i, j, k, n] = 3;
                    if (i == 2 && j == 2 && k == MaxArr - 1 && n == 0) // top
                        SetCubeColor[i, j, k, n] = 3;
                    if (i == 2 && j == 2 && k == MaxArr - 1 && n == 1) // top
                        SetCubeColor[i, j, k, n] = -2;
                    if (i == 2 && j == 2 && k == MaxArr - 1 && n == 2) // top
                        SetCubeColor[i, j, k, n] = 1;
                }
                if (IsAutoPlay)
                {
                    isRubikShow = true;
                }
                intRubikShowDirection = 3;
                fltRubikShowAngle = -180.0f;
                break;

            // Clockwise counterpart of case 23. The main arrow is turned to -90 and the third to
            // 135, and the second arrow has zero rotation. Every corner now has its 3 on slot n =
            // 1.
            case 24:
                DisplayTitle("Complete the top 4 corner's color combination.", "上４隅の位置を揃える");
                DisplayMessage("Clockwise exchange of top 3 cubes!", "上3隅のキューブを時計方向交換！");
                rotationArrow.eulerAngles = new Vector3(0.0f, 0.0f, -90.0f);
                objArrow.transform.localRotation = rotationArrow;
                objArrow.transform.localPosition = new Vector3(0.0f, -2.2f, 3.6f);
                objArrow.transform.localScale = new Vector3(1f, 0.9f, 1f);
                DisplayArrow();
                // Hides the cone for this step. Case 25 turns it on again.
                objBottomCone.GetComponent<Renderer>().enabled = false;
                rotationArrow.eulerAngles = new Vector3(0.0f, 0.0f, 0.0f);
                objArrow2.transform.localRotation = rotationArrow;
                objArrow2.transform.localPosition = new Vector3(2.2f, 0.0f, 3.6f);
                objArrow2.transform.localScale = new Vector3(1f, 0.9f, 1f);
                DisplayArrow2();
                rotationArrow.eulerAngles = new Vector3(0.0f, 0.0f, 135f);
                objArrow3.transform.localRotation = rotationArrow;
                objArrow3.transform.localPosition = new Vector3(0.0f, 0.0f, 3.6f);
                objArrow3.transform.localScale = new Vector3(1f, 1.1f, 1f);
                DisplayArrow3();

                for (var k = 0; k < MaxArr; k++)
                for (var j = 0; j < MaxArr; j++)
                for (var i = 0; i < MaxArr; i++)
                for (var n = 0; n < 3; n++)
                {
                    if ((k == 0 | k == 1))
                        SetCubeColor[i, j, k, n] = -4;
                    if (i == 0 && j == 1 && k == MaxArr - 1 && n == 2) // top
                        SetCubeColor[i, j, k, n] = 3;
                    if (i == 1 && j == 1 && k == MaxArr - 1 && n == 2) // top
                        SetCubeColor[i, j, k, n] = 3;
                    if (i == 2 && j == 1 && k == MaxArr - 1 && n == 2) // top
                        SetCubeColor[i, j, k, n] = 3;
                    if (i == 1 && j == 0 && k == MaxArr - 1 && n == 2) // top
                        SetCubeColor[i, j, k, n] = 3;
                    if (i == 1 && j == 2 && k == MaxArr - 1 && n == 2) // top
                        SetCubeColor[i, j, k, n] = 3;
                    // Corner (0, 2) gets 2, 3, -1. Corner (0, 0) gets 1, 3, -2. Corner (2, 0) gets
                    // 1, 3, 2. Corner (2, 2) gets -2, 3, -1, in slot order n = 0, 1, 2.
                    if (i == 0 && j == 2 && k == MaxArr - 1 && n == 0) // top
                        SetCubeColor[i, j, k, n] = 2;
                    if (i == 0 && j == 2 && k == MaxArr - 1 && n == 1) // top
                        SetCubeColor[i, j, k, n] = 3;
                    if (i == 0 && j == 2 && k == MaxArr - 1 && n == 2) // top
                        SetCubeColor[i, j, k, n] = -1;
                    if (i == 0 && j == 0 && k == MaxArr - 1 && n == 0) // top
                        SetCubeColor[i, j, k, n] = 1;
                    if (i == 0 && j == 0 && k == MaxArr - 1 && n == 1) // top
                        SetCubeColor[i, j, k, n] = 3;
                    if (i == 0 && j == 0 && k == MaxArr - 1 && n == 2) // top
                        SetCubeColor[i, j, k, n] = -2;
                    if (i == 2 && j == 0 && k == MaxArr - 1 && n == 0) // top
                        SetCubeColor[i, j, k, n] = 1;
                    if (i == 2 && j == 0 && k == MaxArr - 1 && n == 1) // top
                        SetCubeColor[i, j, k, n] = 3;
                    if (i == 2 && j == 0 && k == MaxArr - 1 && n == 2) // top
                        SetCubeColor[i, j, k, n] = 2;
                    if (i == 2 && j == 2 && k == MaxArr - 1 && n == 0) // top
                        SetCubeColor[i, j, k, n] = -2;
                    if (i == 2 && j == 2 && k == MaxArr - 1 && n == 1) // top
                        SetCubeColor[i, j, k, n] = 3;
                    if (i == 2 && j == 2 && k == MaxArr - 1 && n == 2) // top
                        SetCubeColor[i, j, k, n] = -1;
                }
                if (IsAutoPlay)
                {
                    isRubikShow = true;
                }
                intRubikShowDirection = 3;
                fltRubikShowAngle = -180.0f;
                break;

            // Only the main arrow is shown. Arrow2 and Arrow3 from earlier steps are hidden, and
            // the cone is turned back on.
            case 25:
                DisplayTitle("Complete the top 4 corner's color combination.", "上４隅の位置を揃える");
                DisplayMessage("Exchange of top 2 neighbour corner cubes!", "上2隅の隣のキューブを交換！");
                rotationArrow.eulerAngles = new Vector3(0.0f, 0.0f, 90.0f);
                objArrow.transform.localRotation = rotationArrow;
                objArrow.transform.localPosition = new Vector3(0.0f, 2.2f, 3.6f);
                objArrow.transform.localScale = new Vector3(1f, 1f, 1f);
                DisplayArrow();
                objBottomCone.GetComponent<Renderer>().enabled = true;
                // Both extra arrows are hidden because this step uses a single arrow at y 2.2.
                EraseArrow2();
                EraseArrow3();

                for (var k = 0; k < MaxArr; k++)
                for (var j = 0; j < MaxArr; j++)
                for (var i = 0; i < MaxArr; i++)
                for (var n = 0; n < 3; n++)
                {
                    if ((k == 0 | k == 1))
                        SetCubeColor[i, j, k, n] = -4;
                    if (i == 0 && j == 1 && k == MaxArr - 1 && n == 2) // top
                        SetCubeColor[i, j, k, n] = 3;
                    if (i == 1 && j == 1 && k == MaxArr - 1 && n == 2) // top
                        SetCubeColor[i, j, k, n] = 3;
                    if (i == 2 && j == 1 && k == MaxArr - 1 && n == 2) // top
                        SetCubeColor[i, j, k, n] = 3;
                    if (i == 1 && j == 0 && k == MaxArr - 1 && n == 2) // top
                        SetCubeColor[i, j, k, n] = 3;
                    if (i == 1 && j == 2 && k == MaxArr - 1 && n == 2) // top
                        SetCubeColor[i, j, k, n] = 3;
                    // Corner writes here list n = 1 before n = 0. Each condition names a different
                    // slot, so their order does not change the result. Corner (2, 2) ends as -1,
                    // 3, 2 and corner (0, 2) ends as 2, 1, 3, in slot order n = 0, 1, 2.
                    if (i == 2 && j == 2 && k == MaxArr - 1 && n == 1) // top
                        SetCubeColor[i, j, k, n] = 3;
                    if (i == 2 && j == 2 && k == MaxArr - 1 && n == 0) // top
                        SetCubeColor[i, j, k, n] = -1;
                    if (i == 2 && j == 2 && k == MaxArr - 1 && n == 2) // top
                        SetCubeColor[i, j, k, n] = 2;
                    if (i == 0 && j == 2 && k == MaxArr - 1 && n == 1) // top
                        SetCubeColor[i, j, k, n] = 1;
                    if (i == 0 && j == 2 && k == MaxArr - 1 && n == 0) // top
                        SetCubeColor[i, j, k, n] = 2;
                    if (i == 0 && j == 2 && k == MaxArr - 1 && n == 2) // top
                        SetCubeColor[i, j, k, n] = 3;
                    if (i == 0 && j == 0 && k == MaxArr - 1 && n == 1) // top
                        SetCubeColor[i, j, k, n] = -2;
                    if (i == 0 && j == 0 && k == MaxArr - 1 && n == 0) // top
                        SetCubeColor[i, j, k, n] = -1;
                    if (i == 0 && j == 0 && k == MaxArr - 1 && n == 2) // top
                        SetCubeColor[i, j, k, n] = 3;
                    if (i == 2 && j == 0 && k == MaxArr - 1 && n == 1) // top
                        SetCubeColor[i, j, k, n] = 3;
                    if (i == 2 && j == 0 && k == MaxArr - 1 && n == 0) // top
                        SetCubeColor[i, j, k, n] = -2;
                    if (i == 2 && j == 0 && k == MaxArr - 1 && n == 2) // top
                        SetCubeColor[i, j, k, n] = 1;
                }
                if (IsAutoPlay)
                {
                    isRubikShow = true;
                }
                intRubikShowDirection = 3;
                fltRubikShowAngle = -180.0f;
                break;

            // Diagonal corner exchange on the top face. A single arrow at the center is rotated
            // 135 degrees and stretched to 1.3. All three torus arrows are hidden.
            case 26:
                DisplayTitle("Complete the top 4 corner's color combination.", "上４隅の位置を揃える");
                DisplayMessage("Exchange of top 2 diagonal cubes!", "上の対角にあるキューブを交換！");
                rotationArrow.eulerAngles = new Vector3(0.0f, 0.0f, 135.0f);
                objArrow.transform.localRotation = rotationArrow;
                objArrow.transform.localPosition = new Vector3(0.0f, 0.0f, 3.6f);
                objArrow.transform.localScale = new Vector3(1f, 1.3f, 1f);
                DisplayArrow();
                objBottomCone.GetComponent<Renderer>().enabled = true;
                // All three torus objects are hidden. Only cases 27 and 28 show torus 2 and 3, so
                // this clears them when arriving from those steps.
                EraseTorus();
                EraseTorus2();
                EraseTorus3();

                for (var k = 0; k < MaxArr; k++)
                for (var j = 0; j < MaxArr; j++)
                for (var i = 0; i < MaxArr; i++)
                for (var n = 0; n < 3; n++)
                {
                    if ((k == 0 | k == 1))
                        SetCubeColor[i, j, k, n] = -4;
                    if (i == 0 && j == 1 && k == MaxArr - 1 && n == 2) // top
                        SetCubeColor[i, j, k, n] = 3;
                    if (i == 1 && j == 1 && k == MaxArr - 1 && n == 2) // top
                        SetCubeColor[i, j, k, n] = 3;
                    if (i == 2 && j == 1 && k == MaxArr - 1 && n == 2) // top
                        SetCubeColor[i, j, k, n] = 3;
                    if (i == 1 && j == 0 && k == MaxArr - 1 && n == 2) // top
                        SetCubeColor[i, j, k, n] = 3;
                    if (i == 1 && j == 2 && k == MaxArr - 1 && n == 2) // top
                        SetCubeColor[i, j, k, n] = 3;
                    // Corner (0, 2) gets 3, -1, 2. Corner (0, 0) gets 1, 2, 3. Corner (2, 2) gets
                    // -1, -2, 3. Corner (2, 0) gets -2, 3, 1, in slot order n = 0, 1, 2.
                    if (i == 0 && j == 2 && k == MaxArr - 1 && n == 0) // top
                        SetCubeColor[i, j, k, n] = 3;
                    if (i == 0 && j == 2 && k == MaxArr - 1 && n == 1) // top
                        SetCubeColor[i, j, k, n] = -1;
                    if (i == 0 && j == 2 && k == MaxArr - 1 && n == 2) // top
                        SetCubeColor[i, j, k, n] = 2;
                    if (i == 0 && j == 0 && k == MaxArr - 1 && n == 0) // top
                        SetCubeColor[i, j, k, n] = 1;
                    if (i == 0 && j == 0 && k == MaxArr - 1 && n == 1) // top
                        SetCubeColor[i, j, k, n] = 2;
                    if (i == 0 && j == 0 && k == MaxArr - 1 && n == 2) // top
                        SetCubeColor[i, j, k, n] = 3;
                    if (i == 2 && j == 2 && k == MaxArr - 1 && n == 0) // top
                        SetCubeColor[i, j, k, n] = -1;
                    if (i == 2 && j == 2 && k == MaxArr - 1 && n == 1) // top
                        SetCubeColor[i, j, k, n] = -2;
                    if (i == 2 && j == 2 && k == MaxArr - 1 && n == 2) // top
                        SetCubeColor[i, j, k, n] = 3;
                    if (i == 2 && j == 0 && k == MaxArr - 1 && n == 1) // top
                        SetCubeColor[i, j, k, n] = 3;
                    if (i == 2 && j == 0 && k == MaxArr - 1 && n == 0) // top
                        SetCubeColor[i, j, k, n] = -2;
                    if (i == 2 && j == 0 && k == MaxArr - 1 && n == 2) // top
                        SetCubeColor[i, j, k, n] = 1;
                }
                if (IsAutoPlay)
                {
                    isRubikShow = true;
                }
                intRubikShowDirection = 3;
                fltRubikShowAngle = -180.0f;
                break;

            // Switches to three torus arrows at three top corners, each coordinate at ±3.4. Only
            // the main straight arrow is hidden here. The torus arrows' localScale is not set in
            // this method, so each keeps its current scale.
            case 27:
                DisplayTitle("Complete the top 4 corner's direction.", "上４隅の向きを揃える");
                DisplayMessage("Counterclockwise rotation of top 3 cubes!", "上3隅の各キューブを反時計回転！");
                EraseArrow();
                objBottomCone.GetComponent<Renderer>().enabled = false;
                rotationArrow.eulerAngles = new Vector3(-45.0f, 45.0f, -0.0f);
                objTorusArrow.transform.localRotation = rotationArrow;
                objTorusArrow.transform.localPosition = new Vector3(3.4f, 3.4f, 3.4f);
                // Each torus is shown right after its rotation and position are set, using the
                // same rotationArrow field for all three.
                DisplayTorus();
                rotationArrow.eulerAngles = new Vector3(45.0f, 45.0f, -0.0f);
                objTorusArrow2.transform.localRotation = rotationArrow;
                objTorusArrow2.transform.localPosition = new Vector3(3.4f, -3.4f, 3.4f);
                DisplayTorus2();
                rotationArrow.eulerAngles = new Vector3(-45.0f, -45.0f, 0.0f);
                objTorusArrow3.transform.localRotation = rotationArrow;
                objTorusArrow3.transform.localPosition = new Vector3(-3.4f, 3.4f, 3.4f);
                DisplayTorus3();

                for (var k = 0; k < MaxArr; k++)
                for (var j = 0; j < MaxArr; j++)
                for (var i = 0; i < MaxArr; i++)
                for (var n = 0; n < 3; n++)
                {
                    if ((k == 0 | k == 1))
                        SetCubeColor[i, j, k, n] = -4;
                    if (i == 0 && j == 1 && k == MaxArr - 1 && n == 2) // top
                        SetCubeColor[i, j, k, n] = 3;
                    if (i == 1 && j == 1 && k == MaxArr - 1 && n == 2) // top
                        SetCubeColor[i, j, k, n] = 3;
                    if (i == 2 && j == 1 && k == MaxArr - 1 && n == 2) // top
                        SetCubeColor[i, j, k, n] = 3;
                    if (i == 1 && j == 0 && k == MaxArr - 1 && n == 2) // top
                        SetCubeColor[i, j, k, n] = 3;
                    if (i == 1 && j == 2 && k == MaxArr - 1 && n == 2) // top
                        SetCubeColor[i, j, k, n] = 3;
                    // Corner (0, 0) gets -1, -2, 3. Corner (2, 0) gets -2, 3, 1. Corner (2, 2)
                    // gets 3, 1, 2. Corner (0, 2) gets 2, 3, -1, in slot order n = 0, 1, 2.
                    if (i == 0 && j == 0 && k == MaxArr - 1 && n == 0) // top
                        SetCubeColor[i, j, k, n] = -1;
                    if (i == 0 && j == 0 && k == MaxArr - 1 && n == 1) // top
                        SetCubeColor[i, j, k, n] = -2;
                    if (i == 0 && j == 0 && k == MaxArr - 1 && n == 2) // top
                        SetCubeColor[i, j, k, n] = 3;
                    if (i == 2 && j == 0 && k == MaxArr - 1 && n == 0) // top
                        SetCubeColor[i, j, k, n] = -2;
                    if (i == 2 && j == 0 && k == MaxArr - 1 && n == 1) // top
                        SetCubeColor[i, j, k, n] = 3;
                    if (i == 2 && j == 0 && k == MaxArr - 1 && n == 2) // top
                        SetCubeColor[i, j, k, n] = 1;
                    if (i == 2 && j == 2 && k == MaxArr - 1 && n == 0) // top
                        SetCubeColor[i, j, k, n] = 3;
                    if (i == 2 && j == 2 && k == MaxArr - 1 && n == 1) // top
                        SetCubeColor[i, j, k, n] = 1;
                    if (i == 2 && j == 2 && k == MaxArr - 1 && n == 2) // top
                        SetCubeColor[i, j, k, n] = 2;
                    if (i == 0 && j == 2 && k == MaxArr - 1 && n == 0) // top
                        SetCubeColor[i, j, k, n] = 2;
                    if (i == 0 && j == 2 && k == MaxArr - 1 && n == 1) // top
                        SetCubeColor[i, j, k, n] = 3;
                    if (i == 0 && j == 2 && k == MaxArr - 1 && n == 2) // top
                        SetCubeColor[i, j, k, n] = -1;
                }
                if (IsAutoPlay)
                {
                    isRubikShow = true;
                }
                intRubikShowDirection = 3;
                fltRubikShowAngle = -180.0f;
                break;

            // Clockwise counterpart of case 27. The three torus arrows use mirrored angles at the
            // same three positions, and all three straight arrows are hidden.
            case 28:
                DisplayTitle("Complete the top 4 corner's direction.", "上４隅の向きを揃える");
                DisplayMessage("Clockwise rotation of top 3 cubes!", "上3隅の各キューブを時計回転！");
                rotationArrow.eulerAngles = new Vector3(45.0f, -135.0f, -0.0f);
                objTorusArrow.transform.localRotation = rotationArrow;
                objTorusArrow.transform.localPosition = new Vector3(3.4f, 3.4f, 3.4f);
                DisplayTorus();
                rotationArrow.eulerAngles = new Vector3(-45.0f, -135.0f, 0.0f);
                objTorusArrow2.transform.localRotation = rotationArrow;
                objTorusArrow2.transform.localPosition = new Vector3(3.4f, -3.4f, 3.4f);
                DisplayTorus2();
                rotationArrow.eulerAngles = new Vector3(45.0f, 135.0f, 0.0f);
                objTorusArrow3.transform.localRotation = rotationArrow;
                objTorusArrow3.transform.localPosition = new Vector3(-3.4f, 3.4f, 3.4f);
                DisplayTorus3();
                EraseArrow();
                EraseArrow2();
                EraseArrow3();

                for (var k = 0; k < MaxArr; k++)
                for (var j = 0; j < MaxArr; j++)
                for (var i = 0; i < MaxArr; i++)
                for (var n = 0; n < 3; n++)
                {
                    if ((k == 0 | k == 1))
                        SetCubeColor[i, j, k, n] = -4;
                    if (i == 0 && j == 1 && k == MaxArr - 1 && n == 2) // top
                        SetCubeColor[i, j, k, n] = 3;
                    if (i == 1 && j == 1 && k == MaxArr - 1 && n == 2) // top
                        SetCubeColor[i, j, k, n] = 3;
                    if (i == 2 && j == 1 && k == MaxArr - 1 && n == 2) // top
                        SetCubeColor[i, j, k, n] = 3;
                    if (i == 1 && j == 0 && k == MaxArr - 1 && n == 2) // top
                        SetCubeColor[i, j, k, n] = 3;
                    if (i == 1 && j == 2 && k == MaxArr - 1 && n == 2) // top
                        SetCubeColor[i, j, k, n] = 3;
                    // Corner (0, 0) keeps -1, -2, 3 as in case 27. The others become (2, 0): 3, 1,
                    // -2; (2, 2): 2, 3, 1; (0, 2): 3, -1, 2, in slot order n = 0, 1, 2.
                    if (i == 0 && j == 0 && k == MaxArr - 1 && n == 0) // top
                        SetCubeColor[i, j, k, n] = -1;
                    if (i == 0 && j == 0 && k == MaxArr - 1 && n == 1) // top
                        SetCubeColor[i, j, k, n] = -2;
                    if (i == 0 && j == 0 && k == MaxArr - 1 && n == 2) // top
                        SetCubeColor[i, j, k, n] = 3;
                    if (i == 2 && j == 0 && k == MaxArr - 1 && n == 0) // top
                        SetCubeColor[i, j, k, n] = 3;
                    if (i == 2 && j == 0 && k == MaxArr - 1 && n == 1) // top
                        SetCubeColor[i, j, k, n] = 1;
                    if (i == 2 && j == 0 && k == MaxArr - 1 && n == 2) // top
                        SetCubeColor[i, j, k, n] = -2;
                    if (i == 2 && j == 2 && k == MaxArr - 1 && n == 0) // top
                        SetCubeColor[i, j, k, n] = 2;
                    if (i == 2 && j == 2 && k == MaxArr - 1 && n == 1) // top
                        SetCubeColor[i, j, k, n] = 3;
                    if (i == 2 && j == 2 && k == MaxArr - 1 && n == 2) // top
                        SetCubeColor[i, j, k, n] = 1;
                    if (i == 0 && j == 2 && k == MaxArr - 1 && n == 0) // top
                        SetCubeColor[i, j, k, n] = 3;
                    if (i == 0 && j == 2 && k == MaxArr - 1 && n == 1) // top
                        SetCubeColor[i, j, k, n] = -1;
                    if (i == 0 && j == 2 && k == MaxArr - 1 && n == 2) // top
                        SetCubeColor[i, j, k, n] = 2;
                }
                if (IsAutoPlay)
                {
                    isRubikShow = true;
                }
                intRubikShowDirection = 3;
                fltRubikShowAngle = -180.0f;
                break;

            // Cases 29 to 32 set every slot of the whole cube, top layer included, to -4 before
            // marking. After that, only the top center and top edges get codes, so the top corners
            // stay -4.
            case 29:
                DisplayTitle("Complete the 6 faces!", "六面攻略！");
                DisplayMessage("Counterclockwise exchange of top 3 side cubes!", "上 3側面のキューブを反時計方向交換！");
                EraseTorus();
                EraseTorus2();
                EraseTorus3();

                rotationArrow.eulerAngles = new Vector3(0.0f, 0.0f, 0.0f);
                objArrow.transform.localRotation = rotationArrow;
                objArrow.transform.localPosition = new Vector3(0.0f, 0.0f, 3.6f);
                objArrow.transform.localScale = new Vector3(1f, 0.9f, 1f);
                DisplayArrow();
                rotationArrow.eulerAngles = new Vector3(0.0f, 0.0f, 135.0f);
                objArrow2.transform.localRotation = rotationArrow;
                objArrow2.transform.localPosition = new Vector3(1.2f, -1.2f, 3.6f);
                objArrow2.transform.localScale = new Vector3(1f, 0.6f, 1f);
                DisplayArrow2();
                rotationArrow.eulerAngles = new Vector3(0.0f, 0.0f, -135f);
                objArrow3.transform.localRotation = rotationArrow;
                objArrow3.transform.localPosition = new Vector3(1.2f, 1.2f, 3.6f);
                objArrow3.transform.localScale = new Vector3(1f, 0.6f, 1f);
                DisplayArrow3();

                for (var k = 0; k < MaxArr; k++)
                for (var j = 0; j < MaxArr; j++)
                for (var i = 0; i < MaxArr; i++)
                for (var n = 0; n < 3; n++)
                {
                    // This write has no k filter, so for a MaxArr of 3 all 81 slots become -4.
                    // None of the reset loop's 4 values survive in this step or in cases 30 to 32.
                    SetCubeColor[i, j, k, n] = -4;
                    if (i == 0 && j == 1 && k == MaxArr - 1 && n == 2) // top
                        SetCubeColor[i, j, k, n] = 3;
                    if (i == 1 && j == 1 && k == MaxArr - 1 && n == 2) // top
                        SetCubeColor[i, j, k, n] = 3;
                    if (i == 2 && j == 1 && k == MaxArr - 1 && n == 2) // top
                        SetCubeColor[i, j, k, n] = 3;
                    if (i == 1 && j == 0 && k == MaxArr - 1 && n == 2) // top
                        SetCubeColor[i, j, k, n] = 3;
                    if (i == 1 && j == 2 && k == MaxArr - 1 && n == 2) // top
                        SetCubeColor[i, j, k, n] = 3;
                    // Side codes: 2 on the j-end slot of edge (1, 0), 1 on edge (1, 2), and -2 on
                    // the i-end slot of edge (2, 1). The edge at (0, 1) keeps -4 on its side slot.
                    if (i == 1 && j == 0 && k == MaxArr - 1 && n == 1) // top
                        SetCubeColor[i, j, k, n] = 2;
                    if (i == 1 && j == 2 && k == MaxArr - 1 && n == 1) // top
                        SetCubeColor[i, j, k, n] = 1;
                    if (i == 2 && j == 1 && k == MaxArr - 1 && n == 0) // top
                        SetCubeColor[i, j, k, n] = -2;
                }
                if (IsAutoPlay)
                {
                    isRubikShow = true;
                }
                intRubikShowDirection = 3;
                fltRubikShowAngle = -180.0f;
                break;

            // Clockwise counterpart of case 29. The same three arrow positions are used with
            // different angles, and both the first and second cones are hidden.
            case 30:
                DisplayTitle("Complete the 6 faces!", "六面攻略！");
                DisplayMessage("Clockwise exchange of top 3 side cubes!", "上 3側面のキューブを時計方向交換！");
                rotationArrow.eulerAngles = new Vector3(0.0f, 0.0f, 180.0f);
                objArrow.transform.localRotation = rotationArrow;
                objArrow.transform.localPosition = new Vector3(0.0f, 0.0f, 3.6f);
                objArrow.transform.localScale = new Vector3(1f, 0.9f, 1f);
                DisplayArrow();
                objBottomCone.GetComponent<Renderer>().enabled = false;
                rotationArrow.eulerAngles = new Vector3(0.0f, 0.0f, -45.0f);
                objArrow2.transform.localRotation = rotationArrow;
                objArrow2.transform.localPosition = new Vector3(1.2f, -1.2f, 3.6f);
                objArrow2.transform.localScale = new Vector3(1f, 0.6f, 1f);
                DisplayArrow2();
                // objBottomCone2 is handled only in cases 30 to 32. It is hidden here and shown in
                // cases 31 and 32.
                objBottomCone2.GetComponent<Renderer>().enabled = false;
                rotationArrow.eulerAngles = new Vector3(0.0f, 0.0f, 45f);
                objArrow3.transform.localRotation = rotationArrow;
                objArrow3.transform.localPosition = new Vector3(1.2f, 1.2f, 3.6f);
                objArrow3.transform.localScale = new Vector3(1f, 0.6f, 1f);
                DisplayArrow3();

                for (var k = 0; k < MaxArr; k++)
                for (var j = 0; j < MaxArr; j++)
                for (var i = 0; i < MaxArr; i++)
                for (var n = 0; n < 3; n++)
                {
                    SetCubeColor[i, j, k, n] = -4;
                    if (i == 0 && j == 1 && k == MaxArr - 1 && n == 2) // top
                        SetCubeColor[i, j, k, n] = 3;
                    if (i == 1 && j == 1 && k == MaxArr - 1 && n == 2) // top
                        SetCubeColor[i, j, k, n] = 3;
                    if (i == 2 && j == 1 && k == MaxArr - 1 && n == 2) // top
                        SetCubeColor[i, j, k, n] = 3;
                    if (i == 1 && j == 0 && k == MaxArr - 1 && n == 2) // top
                        SetCubeColor[i, j, k, n] = 3;
                    if (i == 1 && j == 2 && k == MaxArr - 1 && n == 2) // top
                        SetCubeColor[i, j, k, n] = 3;
                    // Side codes: 1 on edge (1, 0), -2 on edge (1, 2), and 2 on the i-end slot of
                    // edge (2, 1). The edge at (0, 1) again keeps -4 on its side slot.
                    if (i == 1 && j == 0 && k == MaxArr - 1 && n == 1) // top
                        SetCubeColor[i, j, k, n] = 1;
                    if (i == 1 && j == 2 && k == MaxArr - 1 && n == 1) // top
                        SetCubeColor[i, j, k, n] = -2;
                    if (i == 2 && j == 1 && k == MaxArr - 1 && n == 0) // top
                        SetCubeColor[i, j, k, n] = 2;
                }
                if (IsAutoPlay)
                {
                    isRubikShow = true;
                }
                intRubikShowDirection = 3;
                fltRubikShowAngle = -180.0f;
                break;

            // Two full-length arrows cross at the center, at 180 and 90 degrees. Both cones are
            // shown and the third arrow is hidden.
            case 31:
                DisplayTitle("Complete the 6 faces!", "六面攻略！");
                DisplayMessage("Exchange all top side cubes with opposed cubes!", "上全側面を対向面のキューブと交換！");
                rotationArrow.eulerAngles = new Vector3(0.0f, 0.0f, 180.0f);
                objArrow.transform.localRotation = rotationArrow;
                objArrow.transform.localPosition = new Vector3(0.0f, 0.0f, 3.6f);
                objArrow.transform.localScale = new Vector3(1f, 1f, 1f);
                DisplayArrow();
                objBottomCone.GetComponent<Renderer>().enabled = true;
                rotationArrow.eulerAngles = new Vector3(0.0f, 0.0f, 90.0f);
                objArrow2.transform.localRotation = rotationArrow;
                objArrow2.transform.localPosition = new Vector3(0.0f, 0.0f, 3.6f);
                objArrow2.transform.localScale = new Vector3(1f, 1f, 1f);
                DisplayArrow2();
                objBottomCone2.GetComponent<Renderer>().enabled = true;
                // Hides Arrow3, which cases 29 and 30 show. Case 32 does not touch it, so it stays
                // hidden there if this step ran just before.
                EraseArrow3();

                for (var k = 0; k < MaxArr; k++)
                for (var j = 0; j < MaxArr; j++)
                for (var i = 0; i < MaxArr; i++)
                for (var n = 0; n < 3; n++)
                {
                    SetCubeColor[i, j, k, n] = -4;
                    if (i == 0 && j == 1 && k == MaxArr - 1 && n == 2) // top
                        SetCubeColor[i, j, k, n] = 3;
                    if (i == 1 && j == 1 && k == MaxArr - 1 && n == 2) // top
                        SetCubeColor[i, j, k, n] = 3;
                    if (i == 2 && j == 1 && k == MaxArr - 1 && n == 2) // top
                        SetCubeColor[i, j, k, n] = 3;
                    if (i == 1 && j == 0 && k == MaxArr - 1 && n == 2) // top
                        SetCubeColor[i, j, k, n] = 3;
                    if (i == 1 && j == 2 && k == MaxArr - 1 && n == 2) // top
                        SetCubeColor[i, j, k, n] = 3;
                    // All four top edges get a side code: 1 at i = 0, -1 at i = 2, 2 at j = 0, and
                    // -2 at j = 2.
                    if (i == 0 && j == 1 && k == MaxArr - 1 && n == 0) // top
                        SetCubeColor[i, j, k, n] = 1;
                    if (i == 2 && j == 1 && k == MaxArr - 1 && n == 0) // top
                        SetCubeColor[i, j, k, n] = -1;
                    if (i == 1 && j == 0 && k == MaxArr - 1 && n == 1) // top
                        SetCubeColor[i, j, k, n] = 2;
                    if (i == 1 && j == 2 && k == MaxArr - 1 && n == 1) // top
                        SetCubeColor[i, j, k, n] = -2;
                }
                if (IsAutoPlay)
                {
                    isRubikShow = true;
                }
                intRubikShowDirection = 3;
                fltRubikShowAngle = -180.0f;
                break;

            // The main arrow and Arrow2 share the same 135 degree rotation and are placed at
            // (-1.1, 1.1) and (1.1, -1.1). Both cones are shown.
            case 32:
                DisplayTitle("Complete the 6 faces!", "六面攻略！");
                DisplayMessage("Exchange all top side cubes with neighbor cubes!", "上全側面を隣のキューブと交換！");
                rotationArrow.eulerAngles = new Vector3(0.0f, 0.0f, 135.0f);
                objArrow.transform.localRotation = rotationArrow;
                objArrow.transform.localPosition = new Vector3(-1.1f, 1.1f, 3.6f);
                objArrow.transform.localScale = new Vector3(1f, 0.7f, 1f);
                DisplayArrow();
                objBottomCone.GetComponent<Renderer>().enabled = true;
                rotationArrow.eulerAngles = new Vector3(0.0f, 0.0f, 135.0f);
                objArrow2.transform.localRotation = rotationArrow;
                objArrow2.transform.localPosition = new Vector3(1.1f, -1.1f, 3.6f);
                objArrow2.transform.localScale = new Vector3(1f, 0.7f, 1f);
                DisplayArrow2();
                objBottomCone2.GetComponent<Renderer>().enabled = true;

                for (var k = 0; k < MaxArr; k++)
                for (var j = 0; j < MaxArr; j++)
                for (var i = 0; i < MaxArr; i++)
                for (var n = 0; n < 3; n++)
                {
                    // Same unconditional -4 fill as cases 29 to 31. For a MaxArr of 3, all 81
                    // slots start at -4 before the top marks.
                    SetCubeColor[i, j, k, n] = -4;
                    if (i == 0 && j == 1 && k == MaxArr - 1 && n == 2) // top
                        SetCubeColor[i, j, k, n] = 3;
                    if (i == 1 && j == 1 && k == MaxArr - 1 && n == 2) // top
                        SetCubeColor[i, j, k, n] = 3;
                    if (i == 2 && j == 1 && k == MaxArr - 1 && n == 2) // top
                        SetCubeColor[i, j, k, n] = 3;
                    if (i == 1 && j == 0 && k == MaxArr - 1 && n == 2) // top
                        SetCubeColor[i, j, k, n] = 3;
                    if (i == 1 && j == 2 && k == MaxArr - 1 && n == 2) // top
                        SetCubeColor[i, j, k, n] = 3;
                    // Side codes: 2 at i = 0, -2 at i = 2, 1 at j = 0, and -1 at j = 2. Compared
                    // with case 31, the magnitudes 1 and 2 trade axes.
                    if (i == 0 && j == 1 && k == MaxArr - 1 && n == 0) // top
                        SetCubeColor[i, j, k, n] = 2;
                    if (i == 2 && j == 1 && k == MaxArr - 1 && n == 0) // top
                        SetCubeColor[i, j, k, n] = -2;
                    if (i == 1 && j == 0 && k == MaxArr - 1 && n == 1) // top
                        SetCubeColor[i, j, k, n] = 1;
                    if (i == 1 && j == 2 && k == MaxArr - 1 && n == 1) // top
                        SetCubeColor[i, j, k, n] = -1;
                }
                if (IsAutoPlay)
                {
                    isRubikShow = true;
                }
                // Direction 3 with -180 degrees, the same pair used by case 20 and by cases 23 to
                // 31.
                intRubikShowDirection = 3;
                fltRubikShowAngle = -180.0f;
                break;
        }
    }
}
