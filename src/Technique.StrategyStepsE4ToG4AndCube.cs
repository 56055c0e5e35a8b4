/*
 * Steps through scripted cube-solving sequences, and builds, paints and turns the cube model. Each
 * of Strategy_26 to Strategy_32 turns a step number into a layer index and a signed axis code. It
 * negates the code when isPlayB is set and passes it to SetRotateVector90 or SetRotateVector180.
 * Those attach that layer's cubes to RotateCube and set the turn angle. CreateRubikCube sizes the
 * shared CubeObj, CubeColor and SetCubeColor arrays from GameKind, places only the surface cubes,
 * then paints stickers through SetCubeFaceColor and SetFaceColor. TouchManagement turns finger
 * drags that begin on floorObj into rotation of the whole cube.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class Technique : MonoBehaviour
{
    //********************* 共通メソッド ******************

    // 大戦略 26 手順実行メソッド
    private void Strategy_26(int intStepNo, bool isPlayB)
    {
        // 回転ベクトル用 index, type
        int index = 0, type = 0;

        // Maps intStepNo (1 to 21) to one layer turn. index is the layer number along an axis, the
        // magnitude of type picks the axis (1, 2 or 3) and its sign picks the direction. Every
        // step here is a quarter turn. A step outside 1 to 21 leaves type at 0, so
        // SetRotateVector90 attaches no layer but still sets a +90° angle.
        switch (intStepNo)
        {
            // Step 1 also sets maxStrategySteps. Depending on isPlayB, it either shows or hides
            // the arrow and bottom cone markers, and sets the matching message.
            case 1: index = 0; type = -2; maxStrategySteps = 21; if (isPlayB)
                { DisplayArrow(); objBottomCone.GetComponent<Renderer>().enabled = true; DisplayMessage("Exchange of top 2 diagonal cubes!", "上の対角にあるキューブを交換！"); }
                else
                { EraseArrow(); objBottomCone.GetComponent<Renderer>().enabled = false; DisplayMessage("E-3 initial state by Clockwise exchange of top 3 cubes!", "上3隅キューブの時計方向交換で E-3 の初期状態に！");} break;
            // Steps 2 to 21 only vary layer and signed axis; with MaxArr 3, index 0 and index 2
            // are the two outer layers.
            case 2: index = 2; type = -2; break;
            case 3: index = 2; type = -3; break;
            case 4: index = 2; type = 2; break;
            case 5: index = 2; type = 3; break;
            case 6: index = 0; type = 2; break;
            case 7: index = 2; type = -3; break;
            case 8: index = 2; type = -2; break;
            case 9: index = 2; type = 3; if(isPlayB) { DisplayMessage("E-3 initial state by Clockwise exchange of top 3 cubes!", "上3隅キューブの時計方向交換で E-3 の初期状態に！"); } break;
            // Steps 10 to 12 caption only when isPlayB is false, while steps 9 and 20 caption only
            // when it is true, so each mode gets its own sequence of messages.
            case 10: index = 2; type = 2; if (!isPlayB) { DisplayMessage("It's OK by the exchange of top 2 neighbour cubes!", "上2隅の隣のキューブを交換すればOKな状態に！"); } break;
            case 11: index = 2; type = -3; if (!isPlayB) { DisplayMessage("E-1 initial state by the rotation of top layer!", "上層回転で E-1 の初期状態に！"); } break;
            case 12: index = 0; type = 2; if (!isPlayB) { DisplayMessage("Counterclockwise exchange of top 3 cubes!", "上3隅のキューブを反時計方向交換！"); } break;
            case 13: index = 2; type = 2; break;
            case 14: index = 2; type = 3; break;
            case 15: index = 2; type = -2; break;
            case 16: index = 2; type = -3; break;
            case 17: index = 0; type = -2; break;
            case 18: index = 2; type = 3; break;
            case 19: index = 2; type = 2; break;
            case 20: index = 2; type = -3; if (isPlayB) { DisplayMessage("Counterclockwise exchange of top 3 cubes!", "上3隅のキューブを反時計方向交換！"); } break;
            // Step 21 shows its message in both modes.
            case 21: index = 2; type = -2; DisplayMessage("1 top corner is complete at least!", "少なくとも上1隅が完全に揃う！"); break;
        }

        // Negating type keeps the same layer and axis but flips the turn direction; e.g. step 1
        // with isPlayB becomes type 2, axis 2 layer 0, and SetRotateVector90 then sets -90°.
        if (isPlayB)
        {
            type = type * -1;
        }
        SetRotateVector90(type, index);
    }
    // 大戦略 27 手順実行メソッド
    private void Strategy_27(int intStepNo, bool isPlayB)
    {
        // 回転ベクトル用 index, type
        int index = 0, type = 0;

        switch (intStepNo)
        {
            // Step 1 sets an eight-step sequence and shows the three torus markers under isPlayB,
            // or hides them otherwise; every step turns layer 2, alternating axis 1 and axis 3.
            case 1: index = 2; type = 1; maxStrategySteps = 8; if(isPlayB) { DisplayTorus(); DisplayTorus2(); DisplayTorus3();} else { EraseTorus(); EraseTorus2(); EraseTorus3(); } break;
            case 2: index = 2; type = 3; break;
            case 3: index = 2; type = -1; break;
            case 4: index = 2; type = 3; break;
            case 5: index = 2; type = 1; break;
            case 6: index = 2; type = -3; break;
            case 7: index = 2; type = -1; break;
            case 8: index = 2; type = -3; break;
        }

        if (isPlayB)
        {
            type = type * -1;
        }

        // Picks the turn size after the sign flip: steps 6 and 8 are half turns, the rest quarter
        // turns. This list matches on intStepNo, not on type, so it must stay in step with the
        // case table above.
        switch (intStepNo)
        {
            // 180°回転
            case 6:
            case 8: SetRotateVector180(type, index); break;
            // 90°回転
            default: SetRotateVector90(type, index); break;
        }
    }
    // 大戦略 28 手順実行メソッド
    private void Strategy_28(int intStepNo, bool isPlayB)
    {
        // 回転ベクトル用 index, type
        int index = 0, type = 0;

        // Same layout as Strategy_27, but alternating axis 2 and axis 3 turns of layer 2; steps 6
        // and 8 are again half turns.
        switch (intStepNo)
        {
            case 1: index = 2; type = -2; maxStrategySteps = 8; if (isPlayB) { DisplayTorus(); DisplayTorus2(); DisplayTorus3(); } else { EraseTorus(); EraseTorus2(); EraseTorus3(); } break;
            case 2: index = 2; type = -3; break;
            case 3: index = 2; type = 2; break;
            case 4: index = 2; type = -3; break;
            case 5: index = 2; type = -2; break;
            case 6: index = 2; type = -3; break;
            case 7: index = 2; type = 2; break;
            case 8: index = 2; type = -3; break;
        }

        if (isPlayB)
        {
            type = type * -1;
        }

        switch (intStepNo)
        {
            // 180°回転
            case 6:
            case 8: SetRotateVector180(type, index); break;
            // 90°回転
            default: SetRotateVector90(type, index); break;
        }
    }

    // 大戦略 29 手順実行メソッド
    private void Strategy_29(int intStepNo, bool isPlayB)
    {
        // 回転ベクトル用 index, type
        int index = 0, type = 0;

        // Seven steps mixing layer 2 and layer 1 turns; under isPlayB step 1 shows three arrows
        // and the counterclockwise caption, otherwise it hides them.
        switch (intStepNo)
        {
            case 1: index = 2; type = -1; maxStrategySteps = 7; if (isPlayB) { DisplayArrow(); DisplayArrow2(); DisplayArrow3(); if (isPlayB) { DisplayMessage("Counterclockwise exchange of top 3 side cubes!", "上 3側面のキューブを反時計方向交換！"); } }
                                                               else  { EraseArrow(); EraseArrow2(); EraseArrow3(); } break;
            case 2: index = 2; type = 3; break;
            case 3: index = 1; type = 2; break;
            case 4: index = 2; type = -3; break;
            case 5: index = 1; type = -2; break;
            case 6: index = 2; type = 3; if (isPlayB) { DisplayMessage("Counterclockwise exchange of top 3 side cubes!", "上 3側面のキューブを反時計方向交換！"); } break;
            case 7: index = 2; type = -1; DisplayMessage("All faces are completed!", "六面完全攻略完了！"); break;
        }

        if (isPlayB)
        {
            type = type * -1;
        }

        // Steps 1, 4 and 7 are half turns, so with isPlayB step 1 becomes type 1 on layer 2 with a
        // -180° angle.
        switch (intStepNo)
        {
            // 180°回転
            case 1:
            case 4: 
            case 7: SetRotateVector180(type, index); break;
            // 90°回転
            default: SetRotateVector90(type, index); break;
        }
    }
    // 大戦略 30 手順実行メソッド
    private void Strategy_30(int intStepNo, bool isPlayB)
    {
        // 回転ベクトル用 index, type
        int index = 0, type = 0;

        // Same as Strategy_29 except steps 2 and 6 turn axis 3 the other way (-3 instead of 3),
        // with the clockwise caption.
        switch (intStepNo)
        {
            case 1: index = 2; type = -1; maxStrategySteps = 7; if (isPlayB) { DisplayArrow(); DisplayArrow2(); DisplayArrow3(); if (isPlayB) { DisplayMessage("Clockwise exchange of top 3 side cubes!", "上 3側面のキューブを時計方向交換！"); } }
                                                               else { EraseArrow(); EraseArrow2(); EraseArrow3(); } break;
            case 2: index = 2; type = -3; break;
            case 3: index = 1; type = 2; break;
            case 4: index = 2; type = -3; break;
            case 5: index = 1; type = -2; break;
            case 6: index = 2; type = -3; if (isPlayB) { DisplayMessage("Clockwise exchange of top 3 side cubes!", "上 3側面のキューブを時計方向交換！"); } break;
            case 7: index = 2; type = -1; DisplayMessage("All faces are completed!", "六面完全攻略完了！"); break;
        }

        if (isPlayB)
        {
            type = type * -1;
        }

        switch (intStepNo)
        {
            // 180°回転
            case 1:
            case 4:
            case 7: SetRotateVector180(type, index); break;
            // 90°回転
            default: SetRotateVector90(type, index); break;
        }
    }
    // 大戦略 31 手順実行メソッド
    private void Strategy_31(int intStepNo, bool isPlayB)
    {
        // 回転ベクトル用 index, type
        int index = 0, type = 0;

        // Eight steps over layers 1, 0 and 2; with MaxArr 3 layer 1 is the middle layer, so only
        // its surface cubes are attached. Step 1 shows or hides two arrows and both bottom cones.
        switch (intStepNo)
        {
            case 1: index = 1; type = -2; maxStrategySteps = 8; if (isPlayB)
                {
                    DisplayArrow(); DisplayArrow2(); objBottomCone.GetComponent<Renderer>().enabled = true; objBottomCone2.GetComponent<Renderer>().enabled = true; if (isPlayB) { DisplayMessage("Exchange all top side cubes with opposed cubes!", "上全側面を対向面のキューブと交換！"); }
                }
                else
                { EraseArrow(); EraseArrow2(); objBottomCone.GetComponent<Renderer>().enabled = false; objBottomCone2.GetComponent<Renderer>().enabled = false; } break;
            case 2: index = 0; type = 3; break;
            case 3: index = 1; type = 2; break;
            case 4: index = 2; type = -3; break;
            case 5: index = 1; type = -2; break;
            case 6: index = 0; type = 3; break;
            case 7: index = 1; type = 2; if (isPlayB) { DisplayMessage("Exchange all top side cubes with opposed cubes!", "上全側面を対向面のキューブと交換！"); } break;
            case 8: index = 2; type = 3; DisplayMessage("All faces are completed!", "六面完全攻略完了！"); break;
        }

        if (isPlayB)
        {
            type = type * -1;
        }

        // Only steps 4 and 8 are quarter turns here; the other six steps are half turns.
        switch (intStepNo)
        {
            // 180°回転
            case 1:
            case 2:
            case 3:
            case 5:
            case 6: 
            case 7: SetRotateVector180(type, index); break;
            // 90°回転
            default: SetRotateVector90(type, index); break;
        }
    }
    // 大戦略 32 手順実行メソッド
    private void Strategy_32(int intStepNo, bool isPlayB)
    {
        // 回転ベクトル用 index, type
        int index = 0, type = 0;

        // Fourteen steps. Steps 1 to 7 use the same turns and half-turn choices as Strategy_29,
        // and steps 8 to 14 form a second sequence. Step 1 shows or hides two arrows and both
        // bottom cones and sets a caption in both modes.
        switch (intStepNo)
        {
            case 1: index = 2; type = -1; maxStrategySteps = 14; if (isPlayB) {DisplayArrow(); DisplayArrow2(); objBottomCone.GetComponent<Renderer>().enabled = true; objBottomCone2.GetComponent<Renderer>().enabled = true; DisplayMessage("Exchange all top side cubes with neighbor cubes!", "上全側面を隣のキューブと交換！"); }
                                                               else { EraseArrow(); EraseArrow2(); objBottomCone.GetComponent<Renderer>().enabled = false; objBottomCone2.GetComponent<Renderer>().enabled = false; DisplayMessage("Counterclockwise exchange of top 3 side cubes!", "上 3側面のキューブを反時計方向交換！");} break;
            case 2: index = 2; type = 3; break;
            case 3: index = 1; type = 2; break;
            case 4: index = 2; type = -3; break;
            case 5: index = 1; type = -2; break;
            case 6: index = 2; type = 3; break;
            // Step 7 captions in both modes, with a different message for each.
            case 7: index = 2; type = -1; if(!isPlayB) { DisplayMessage("1 side cubes is completed!", "1側面が揃う！"); } else { DisplayMessage("Counterclockwise exchange of top 3 side cubes!", "上 3側面のキューブを反時計方向交換！"); } break;
            case 8: index = 2; type = -2; if (!isPlayB) { DisplayMessage("Counterclockwise exchange of top 3 side cubes again!", "再度、上 3側面のキューブを反時計方向交換！"); } break;
            case 9: index = 2; type = 3; break;
            case 10: index = 1; type = -1; break;
            case 11: index = 2; type = -3; break;
            case 12: index = 1; type = 1; break;
            case 13: index = 2; type = 3; if (isPlayB) { DisplayMessage("Counterclockwise exchange of top 3 side cubes again!", "再度、上 3側面のキューブを反時計方向交換！"); } break;
            case 14: index = 2; type = -2; DisplayMessage("All faces are completed!", "六面完全攻略完了！"); break;
        }

        if (isPlayB)
        {
            type = type * -1;
        }

        // The half-turn list is written out of order but covers steps 1, 4, 7, 8, 11 and 14; all
        // others are quarter turns.
        switch (intStepNo)
        {
            // 180°回転
            case 7:
            case 8:
            case 11:
            case 14:
            case 1:
            case 4: SetRotateVector180(type, index); break;
            // 90°回転
            default: SetRotateVector90(type, index); break;
        }
    }

    //********************* キューブ生成&ステッカー&位置 ******************
    public void CreateRubikCube()
    {
        // Builds the cube for GameKind. It sets MaxArr, the camera field of view and the floor
        // height, allocates the three MaxArr³ arrays and places a cube at each surface cell. It
        // then paints every quad black and applies the strategy colors and starting orientation.
        // Only surface cells get objects, so CubeObj entries inside the cube (e.g. [1,1,1] when
        // MaxArr is 3) stay null. The layer loops in SetRotateVector90 and SetRotateVector180 skip
        // those interior cells.
        int i, j;
        int x;
        float fltIndex_j, fltIndex_x, fltIndex_z;
        int z;
        Vector3 posCube;
        int intFace;
        string strFace;

        // A GameKind other than these three leaves MaxArr and the view settings unchanged.
        switch (GameKind)
        {
            case "2x2x2":
                MaxArr = 2;
                Camera.main.fieldOfView = 32f;
                floorObj.transform.localPosition = new Vector3(0f, -10f, 0f);
                break;
            case "3x3x3":
                MaxArr = 3;
                Camera.main.fieldOfView = 52f;
                floorObj.transform.localPosition = new Vector3(0f, -12f, 0f);
                break;
            case "4x4x4":
                MaxArr = 4;
                Camera.main.fieldOfView = 60f;
                floorObj.transform.localPosition = new Vector3(0f, -14f, 0f);
                break;
        }

        // The arrays are indexed [z, x, j]. The last dimension of the two color arrays holds one
        // color code per axis: slot 0 for Quad1/Quad2, slot 1 for Quad3/Quad4, slot 2 for
        // Quad5/Quad6.
        CubeObj = new GameObject[MaxArr, MaxArr, MaxArr];
        CubeColor = new int[MaxArr, MaxArr, MaxArr, 3];
        SetCubeColor = new int[MaxArr, MaxArr, MaxArr, 3];
        
        // GameObject.Find returns null when no active object has the name, so RotateCube must
        // exist in the scene or the next line throws.
        OriginalCube = GameObject.Find("OriginalCube");
        RotateCube = GameObject.Find("RotateCube");
        // With worldPositionStays false, RotateCube keeps its local transform values, now read
        // relative to RubikCube.
        RotateCube.transform.SetParent(RubikCube.transform,false);

        // i counts the cubes placed: 8 for 2x2x2, 26 for 3x3x3, 56 for 4x4x4.
        i = 0;
        for (j = 0; j < MaxArr; j++)
        {
            // Centers the grid on the origin: offset = fltCubeSpace × (n - MaxArr/2 + 0.5). With
            // MaxArr 3 this gives -1, 0 and +1 spacing units; with MaxArr 2, -0.5 and +0.5. MaxArr
            // / 2f is float division, which keeps even sizes symmetric.
            fltIndex_j = fltCubeSpace * (j - MaxArr / 2f + 0.5f);

            for (x = 0; x < MaxArr; x++)
            {
                fltIndex_x = fltCubeSpace * (x - MaxArr / 2f + 0.5f);

                for (z = 0; z < MaxArr; z++)
                {
                    // A cell is on the surface when any of its three indices is 0 or MaxArr - 1;
                    // interior cells get no object.
                    if (z == 0 || z == MaxArr - 1 || x == 0 || x == MaxArr - 1 || j == 0 || j == MaxArr - 1)
                    {
                        fltIndex_z = fltCubeSpace * (z - MaxArr / 2f + 0.5f);
                        // Array index z maps to local X, x to local Y and j to local Z.
                        posCube = new Vector3(fltIndex_z, fltIndex_x, fltIndex_j);

                        // The [0,0,0] cell reuses OriginalCube itself rather than a clone.
                        if(z==0 && x == 0 && j == 0)
                        {
                            OriginalCube.transform.localPosition = posCube;
                            CubeObj[z, x, j] = OriginalCube;
                        }
                        else
                        {
                            // Instantiate places the clone at posCube in world space, and
                            // SetParent with worldPositionStays false keeps that value as its
                            // local position under RubikCube.
                            CubeObj[z, x, j] = Instantiate(OriginalCube, posCube, Quaternion.identity) as GameObject;
                            CubeObj[z, x, j].transform.SetParent(RubikCube.transform, false);
                        }
                        
                        i++;

                        // Each cube has six child quads named Quad1 to Quad6; all start with the
                        // black material before the stickers are applied.
                        for (intFace = 0; intFace < 6; intFace++)
                        {
                            strFace = "Quad" + (intFace + 1).ToString();

                            CubeObj[z, x, j].transform.FindChild(strFace).gameObject.GetComponent<Renderer>().material = Resources.Load<Material>("black");
                        }
                    }
                }
            }
        }

        // SetCubeFaceColor repaints every surface cube from SetCubeColor, so it must run after
        // placement. Slots never written keep the array's 0, which SetFaceColor paints Black.
        SetCubeFaceColorStrategy(StrategyNo);
        SetCubeFaceColor(SetCubeColor);

        // Base presentation angle, applied before any strategy-specific extra rotation.
        RubikCube.transform.Rotate(90, 40, -90);

        // Strategy 15 ではキューブを動かし続ける
        if (StrategyNo == 15)
        {
            // Strategy 15 sets the cube to keep turning, with direction 1 and an angle of -180.
            isRubikRotateForever = true;
            intRubikRotateDirection = 1;
            fltRubikRotateAngle = -180f;
        }
        else if(StrategyNo > 15)
        {
            // Strategies above 15 start flipped 180° about X, and isRubikRotated records that
            // flip.
            RubikCube.transform.Rotate(-180f, 0f, 0f);
            isRubikRotated = true;
        }
        // 00 キューブ表示
        if (!isRubikShow && IsAutoPlay)
        {
            // With auto play on and the cube not yet in the shown state, playback starts at once,
            // as if Play were pressed.
            PlayButton_Clicked();
        }
        DisplayMessageImage();
    }

    // 入力デバイスチェック
    private void TouchManagement()
    {
        // 入力がある場合
        if (Input.touchCount > 0 && !isRubikShow && !isRubikRotate)
        {
            // すべてのタッチ情報について
            foreach (var touch in Input.touches)
            {
                // touchの状態応じてイベント
                switch (touch.phase)
                {
                    // 指がタッチした時
                    case TouchPhase.Began:
                        // Touch input counts only while isRubikShow and isRubikRotate are both
                        // false. A drag rotates the whole cube only if it began on floorObj. All
                        // touches are handled in order and write the same fingerStartPos and
                        // isCubeRotate fields.
                        fingerStartPos = touch.position;
                        ray = Camera.main.ScreenPointToRay(fingerStartPos);
                        // The ray reaches at most 100 units; a miss, or a hit on anything other
                        // than floorObj, leaves isCubeRotate as it was.
                        if (Physics.Raycast(ray, out hit, 100))
                        {
                            hitObj = hit.collider.gameObject;
                            if (hitObj == floorObj)
                            {
                                isCubeRotate = true;
                            }
                        }
                        break;

                    // 指がモニターをタッチしたまま移動した時
                    case TouchPhase.Moved:
                        fingerCurrentPos = touch.position;
                        if (isCubeRotate)
                        {
                            // Deltas are measured from the last processed position, not the first
                            // touch, because fingerStartPos is moved forward after each rotation.
                            float fltX = fingerCurrentPos.x - fingerStartPos.x;
                            float fltY = fingerCurrentPos.y - fingerStartPos.y;

                            // Vertical drag turns about world X and horizontal drag about world Y
                            // in the opposite sense; e.g. a 10-pixel drag to the right turns by
                            // -10 × coeffRotation degrees about Y.
                            RubikCube.transform.Rotate(coeffRotation * fltY, -coeffRotation * fltX, 0, Space.World);

                            fingerStartPos = fingerCurrentPos;
                        }
                        break;

                    // 指が画面から離れた時
                    case TouchPhase.Ended:
                        // Ending or cancelling a touch stops drag rotation until a new touch
                        // begins on floorObj.
                        isCubeRotate = false;
                        break;

                    // システムによってタッチがキャンセルされた時
                    case TouchPhase.Canceled:
                        isCubeRotate = false;
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Paints every surface cube from the color codes in the SetCubeColor parameter, which shadows
    /// the field of the same name. For each cube it clears CubeColor, then classifies the cell by
    /// how many indices sit on the boundary. Three is a corner with three faces, two is an edge
    /// with two, and one is a face center with one. Index 0 selects the odd quad (1, 3, 5) and
    /// MaxArr - 1 the even quad (2, 4, 6). With MaxArr 2 every cube is a corner.
    /// </summary>
    private void SetCubeFaceColor(int[,,,] SetCubeColor)
    {
        for (int j = 0; j < MaxArr; j++)
        {
            for (int x = 0; x < MaxArr; x++)
            {
                for (int z = 0; z < MaxArr; z++)
                {
                    if (z == 0 || z == MaxArr - 1 || x == 0 || x == MaxArr - 1 || j == 0 || j == MaxArr - 1)
                    {
                        // 一旦、色情報を初期化
                        for (int k = 0; k < 3; k++)
                        {
                            // Clearing first means a slot whose code SetFaceColor does not
                            // recognise is left at 0.
                            CubeColor[z, x, j, k] = 0;
                        }

                        // Corner test: each nested if adds one boundary index; only when all three
                        // hold does the cube get three faces and skip the checks below.
                        if (z == 0 || z == MaxArr - 1)
                        {
                            if (x == 0 || x == MaxArr - 1)
                            {
                                if (j == 0 || j == MaxArr - 1)
                                {
                                    if (z == 0)
                                    {
                                        SetFaceColor(z, x, j, 1, SetCubeColor[z, x, j, 0]);
                                    }
                                    else
                                    {
                                        SetFaceColor(z, x, j, 2, SetCubeColor[z, x, j, 0]);
                                    }

                                    if (x == 0)
                                    {
                                        SetFaceColor(z, x, j, 3, SetCubeColor[z, x, j, 1]);
                                    }
                                    else
                                    {
                                        SetFaceColor(z, x, j, 4, SetCubeColor[z, x, j, 1]);
                                    }

                                    if (j == 0)
                                    {
                                        SetFaceColor(z, x, j, 5, SetCubeColor[z, x, j, 2]);
                                    }
                                    else
                                    {
                                        SetFaceColor(z, x, j, 6, SetCubeColor[z, x, j, 2]);
                                    }

                                    continue;
                                }
                            }
                        }


                        // Edge on the z and x boundaries with j interior, since a corner would
                        // already have continued.
                        if (z == 0 || z == MaxArr - 1)
                        {
                            if (x == 0 || x == MaxArr - 1)
                            {
                                if (z == 0)
                                {
                                    SetFaceColor(z, x, j, 1, SetCubeColor[z, x, j, 0]);
                                }
                                else
                                {
                                    SetFaceColor(z, x, j, 2, SetCubeColor[z, x, j, 0]);
                                }

                                if (x == 0)
                                {
                                    SetFaceColor(z, x, j, 3, SetCubeColor[z, x, j, 1]);
                                }
                                else
                                {
                                    SetFaceColor(z, x, j, 4, SetCubeColor[z, x, j, 1]);
                                }

                                continue;
                            }
                        }

                        // Edge on the x and j boundaries with z interior.
                        if (x == 0 || x == MaxArr - 1)
                        {
                            if (j == 0 || j == MaxArr - 1)
                            {
                                if (x == 0)
                                {
                                    SetFaceColor(z, x, j, 3, SetCubeColor[z, x, j, 1]);
                                }
                                else
                                {
                                    SetFaceColor(z, x, j, 4, SetCubeColor[z, x, j, 1]);
                                }

                                if (j == 0)
                                {
                                    SetFaceColor(z, x, j, 5, SetCubeColor[z, x, j, 2]);
                                }
                                else
                                {
                                    SetFaceColor(z, x, j, 6, SetCubeColor[z, x, j, 2]);
                                }

                                continue;
                            }
                        }

                        // Edge on the j and z boundaries with x interior; e.g. with MaxArr 3, cell
                        // [0,1,2] lands here and gets Quad6 from slot 2 and Quad1 from slot 0.
                        if (j == 0 || j == MaxArr - 1)
                        {
                            if (z == 0 || z == MaxArr - 1)
                            {
                                if (j == 0)
                                {
                                    SetFaceColor(z, x, j, 5, SetCubeColor[z, x, j, 2]);
                                }
                                else
                                {
                                    SetFaceColor(z, x, j, 6, SetCubeColor[z, x, j, 2]);
                                }

                                if (z == 0)
                                {
                                    SetFaceColor(z, x, j, 1, SetCubeColor[z, x, j, 0]);
                                }
                                else
                                {
                                    SetFaceColor(z, x, j, 2, SetCubeColor[z, x, j, 0]);
                                }

                                continue;
                            }
                        }


                        // ■ 真ん中1面の場合
                        if (z == 0)
                        {
                            // Only one boundary index remains here, so exactly one branch of this
                            // chain paints a single center face.
                            SetFaceColor(z, x, j, 1, SetCubeColor[z, x, j, 0]);
                        }
                        else if (z == MaxArr - 1)
                        {
                            SetFaceColor(z, x, j, 2, SetCubeColor[z, x, j, 0]);
                        }
                        else if (x == 0)
                        {
                            SetFaceColor(z, x, j, 3, SetCubeColor[z, x, j, 1]);
                        }
                        else if (x == MaxArr - 1)
                        {
                            SetFaceColor(z, x, j, 4, SetCubeColor[z, x, j, 1]);
                        }
                        else if (j == 0)
                        {
                            SetFaceColor(z, x, j, 5, SetCubeColor[z, x, j, 2]);
                        }
                        else if (j == MaxArr - 1)
                        {
                            SetFaceColor(z, x, j, 6, SetCubeColor[z, x, j, 2]);
                        }

                    }
                }
            }
        }
    }

    /// <summary>
    /// Paints quad intFace of CubeObj[i, j, k] and stores its color code in CubeColor slot cIndex.
    /// Each face has a default material and code matching the codes below: Red -1 and Orange 1,
    /// Blue -2 and Green 2, White -3 and Yellow 3, so opposite faces carry negated codes. SetColor
    /// -4 keeps that default, and any code from -3 to 4 overrides both the stored code and the
    /// material. A code outside -4 to 4 leaves CubeColor untouched and the face in its default
    /// material.
    /// </summary>
    private void SetFaceColor(int i, int j, int k, int intFace, int SetColor)
    {
        int cIndex = 0;
        int set_value = 0;
        string strMaterialName = string.Empty;

        switch (intFace)
        {
            // e.g. face 1 with SetColor -4 stores -1 in slot 0 and loads Red; with SetColor 2 it
            // stores 2 and loads Green.
            case 1: set_value = -1; strMaterialName = "Red"; cIndex = 0; break;
            case 2: set_value = 1; strMaterialName = "Orange"; cIndex = 0; break;
            case 3: set_value = -2; strMaterialName = "Blue"; cIndex = 1; break;
            case 4: set_value = 2; strMaterialName = "Green"; cIndex = 1; break;
            case 5: set_value = -3; strMaterialName = "White"; cIndex = 2; break;
            case 6: set_value = 3; strMaterialName = "Yellow"; cIndex = 2; break;
        }

        switch (SetColor)
        {
            // Default color of the face
            case -4:
                CubeColor[i, j, k, cIndex] = set_value;
                break;

            // White
            case -3:
                CubeColor[i, j, k, cIndex] = SetColor;
                strMaterialName = "White";
                break;

            // Blue
            case -2:
                CubeColor[i, j, k, cIndex] = SetColor;
                strMaterialName = "Blue";
                break;

            // Red
            case -1:
                CubeColor[i, j, k, cIndex] = SetColor;
                strMaterialName = "Red";
                break;

            // Black
            case 0:
                CubeColor[i, j, k, cIndex] = SetColor;
                strMaterialName = "Black";
                break;
            // Orange
            case 1:
                CubeColor[i, j, k, cIndex] = SetColor;
                strMaterialName = "Orange";
                break;

            // Green
            case 2:
                CubeColor[i, j, k, cIndex] = SetColor;
                strMaterialName = "Green";
                break;

            // Yellow
            case 3:
                CubeColor[i, j, k, cIndex] = SetColor;
                strMaterialName = "Yellow";
                break;

            // Gray
            case 4:
                // Code 4 belongs to no face, so it can only come from SetCubeColor, never from the
                // -4 default.
                CubeColor[i, j, k, cIndex] = SetColor;
                strMaterialName = "Gray";
                break;
        }

        string strFace = "Quad" + intFace.ToString();

        // Resources.Load looks the material up by name in a Resources folder, and FindChild needs
        // a child quad named Quad1 to Quad6.
        CubeObj[i, j, k].transform.FindChild(strFace).gameObject.GetComponent<Renderer>().material = Resources.Load<Material>(strMaterialName);

    }

    //********************* ルービックキューブ回転 ******************

    // Rotation by the 90°
    private void SetRotateVector90(int intDirection, int index)
    {
        // Starts a quarter turn of one layer: |intDirection| picks the axis (1 fixes the first
        // array index, 2 the second, 3 the third) and index picks the layer. Matching cubes are
        // reparented to RotateCube, which is first given RubikCube's rotation. Outer layers (0 or
        // MaxArr - 1) take the full MaxArr × MaxArr slice, and inner layers take only the border
        // ring of the slice, where objects exist. The axis goes in intRoteteDirection, the angle
        // in RotateCubeAngles, and intRotationStep restarts at 0.
        RotateCube.transform.rotation = RubikCube.transform.rotation;

        if (Mathf.Abs(intDirection) == 1)
        {
            // Only the chosen axis's layer field is updated; jRotate and kRotate keep their
            // earlier values.
            iRotate = index;
            for (int k = 0; k < MaxArr; k++)
            {
                for (int j = 0; j < MaxArr; j++)
                {
                    if (iRotate == 0 || iRotate == MaxArr - 1)
                    {
                        // With worldPositionStays false, each cube keeps its local position and
                        // rotation values under the new parent.
                        CubeObj[iRotate, j, k].transform.SetParent(RotateCube.transform,false);
                    }
                    else
                    {
                        // Inner slice, e.g. MaxArr 4 layer 1: only the 12 border cells of the 4×4
                        // slice are taken, since the 4 inner cells are null.
                        if (j == 0 || j == MaxArr - 1 || k == 0 || k == MaxArr - 1)
                        {
                            CubeObj[iRotate, j, k].transform.SetParent(RotateCube.transform, false);
                        }
                    }
                }
            }
            intRoteteDirection = 1;
        }
        if (Mathf.Abs(intDirection) == 2)
        {
            jRotate = index;
            for (int k = 0; k < MaxArr; k++)
            {
                for (int i = 0; i < MaxArr; i++)
                {
                    if (jRotate == 0 || jRotate == MaxArr - 1)
                    {
                        CubeObj[i, jRotate, k].transform.SetParent(RotateCube.transform, false);
                    }
                    else
                    {
                        if (i == 0 || i == MaxArr - 1 || k == 0 || k == MaxArr - 1)
                        {
                            CubeObj[i, jRotate, k].transform.SetParent(RotateCube.transform, false);
                        }
                    }
                }
            }
            intRoteteDirection = 2;
        }
        if (Mathf.Abs(intDirection) == 3)
        {
            kRotate = index;
            for (int j = 0; j < MaxArr; j++)
            {
                for (int i = 0; i < MaxArr; i++)
                {
                    if (kRotate == 0 || kRotate == MaxArr - 1)
                    {
                        CubeObj[i, j, kRotate].transform.SetParent(RotateCube.transform, false);
                    }
                    else
                    {
                        if (i == 0 || i == MaxArr - 1 || j == 0 || j == MaxArr - 1)
                        {
                            CubeObj[i, j, kRotate].transform.SetParent(RotateCube.transform, false);
                        }
                    }
                }
            }
            intRoteteDirection = 3;
        }

        // Positive codes give -90° and negative codes +90°; a code of 0 also ends up at +90° with
        // no cubes attached.
        if (intDirection > 0)
        {
            RotateCubeAngles = -90f;
        }
        else
        {
            RotateCubeAngles = 90f;
        }
        intRotationStep = 0;
    }

    // Rotation by the degree 0 to -180 or 0 to 180
    private void SetRotateVector180(int intDirection, int index)
    {
        // Same layer selection as SetRotateVector90, but the target angle is ±180°, so one call
        // sets up a half turn.
        RotateCube.transform.rotation = RubikCube.transform.rotation;
        if (Mathf.Abs(intDirection) == 1)
        {
            iRotate = index;
            for (int k = 0; k < MaxArr; k++)
            {
                for (int j = 0; j < MaxArr; j++)
                {
                    if (iRotate == 0 || iRotate == MaxArr - 1)
                    {
                        CubeObj[iRotate, j, k].transform.SetParent(RotateCube.transform, false);
                    }
                    else
                    {
                        if (j == 0 || j == MaxArr - 1 || k == 0 || k == MaxArr - 1)
                        {
                            CubeObj[iRotate, j, k].transform.SetParent(RotateCube.transform, false);
                        }
                    }
                }
            }
            intRoteteDirection = 1;
        }
        if (Mathf.Abs(intDirection) == 2)
        {
            jRotate = index;
            for (int k = 0; k < MaxArr; k++)
            {
                for (int i = 0; i < MaxArr; i++)
                {
                    if (jRotate == 0 || jRotate == MaxArr - 1)
                    {
                        CubeObj[i, jRotate, k].transform.SetParent(RotateCube.transform, false);
                    }
                    else
                    {
                        if (i == 0 || i == MaxArr - 1 || k == 0 || k == MaxArr - 1)
                        {
                            CubeObj[i, jRotate, k].transform.SetParent(RotateCube.transform, false);
                        }
                    }
                }
            }
            intRoteteDirection = 2;
        }
        if (Mathf.Abs(intDirection) == 3)
        {
            kRotate = index;
            for (int j = 0; j < MaxArr; j++)
            {
                for (int i = 0; i < MaxArr; i++)
                {
                    if (kRotate == 0 || kRotate == MaxArr - 1)
                    {
                        CubeObj[i, j, kRotate].transform.SetParent(RotateCube.transform, false);
                    }
                    else
                    {
                        if (i == 0 || i == MaxArr - 1 || j == 0 || j == MaxArr - 1)
                        {
                            CubeObj[i, j, kRotate].transform.SetParent(RotateCube.transform, false);
                        }
                    }
                }
            }
            intRoteteDirection = 3;
        }

        // The sign rule mirrors the quarter turn: positive intDirection gives -180°, negative
        // gives +180°.
        if (intDirection > 0)
        {
            RotateCubeAngles = -180f;
        }
        else
        {
            RotateCubeAngles = 180f;
        }
        intRotationStep = 0;
    }
}
