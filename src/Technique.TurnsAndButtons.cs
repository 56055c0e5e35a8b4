/*
 * Animates a cube strategy viewer one step per call and runs its on-screen controls.
 * RotateCuveSlowly turns one layer through RotateCubeAngles over several calls. On its last step
 * it hands the layer's pieces back to RubikCube and permutes CubeObj and CubeColor to match the
 * turn. ShowRubikCube and RotateRubikCube turn the whole RubikCube in the same stepped way. The
 * button handlers set the shared flags (isPlay, isPlayBack, isStep, isBackStrategy,
 * isNextStrategy) that choose the mode, and hide buttons that would start a conflicting one.
 * StartUP.Language picks English or Japanese text, and StartUP.IsMute gates the turn sound.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public partial class Technique : MonoBehaviour
{
	/// <summary>
	/// Advances a layer turn by one step per call. intRoteteDirection picks the layer: 1 is index
	/// iRotate of CubeObj's first dimension, 2 is jRotate of the second, 3 is kRotate of the third.
	/// Setting it to 0 marks the turn finished. intRotationStep is only increased here, so
	/// something else must reset it to 0 before each new turn.
	/// </summary>
	private void RotateCuveSlowly()
	{
		// Scratch copies of one layer, allocated on every call but only filled and read on the
		// final step.
		GameObject[,] CubeObj2 = new GameObject[MaxArr, MaxArr];
		int[,,] CubeColor2 = new int[MaxArr, MaxArr, 3];

		// While jumping to the previous or next strategy, each turn completes in a single call and
		// no 180° message is shown.
		if (isBackStrategy || isNextStrategy)
		{
			MaxRotationStep = 1;
		}
		else
		{
			// Quarter turns take 10 steps and larger turns 20, so both move 9° per call: 90/10 = 9
			// and 180/20 = 9.
			if (Mathf.Abs(RotateCubeAngles) < 91)
			{
				MaxRotationStep = 10;
				DisplayMessage2(string.Empty, string.Empty);
			}
			else
			{
				MaxRotationStep = 20;
				DisplayMessage2("180° rotation.", "180度回転");
			}
		}

		// The sign of RotateCubeAngles sets the direction; for example, -90 over 10 steps gives
		// -9° per call.
		float AnglesOneStep = RotateCubeAngles / MaxRotationStep;
		switch (intRoteteDirection)
		{
			case 1:
				if (intRotationStep < MaxRotationStep)
				{
					// Only the RotateCube transform turns; the pieces of the layer follow as its
					// children until they are handed back to RubikCube below.
					RotateCube.transform.Rotate(AnglesOneStep, 0, 0);
					intRotationStep++;
				}
				else
				{
					// Final step: moves each piece of the layer back under RubikCube, keeping its
					// new world pose. An end layer (index 0 or MaxArr-1) moves every cell, but a
					// middle layer moves only its border ring. The interior cells of a middle
					// layer are skipped here and in the remapping below.
					for (int jj = 0; jj < MaxArr; jj++)
					{
						for (int kk = 0; kk < MaxArr; kk++)
						{
							if ((iRotate == 0) || (iRotate == (MaxArr - 1)))
							{
								CubeObj[iRotate, kk, jj].transform.SetParent(RubikCube.transform);
							}
							else
							{
								if ((kk == 0) || (kk == (MaxArr - 1)) || (jj == 0) || (jj == (MaxArr - 1)))
								{
									CubeObj[iRotate, kk, jj].transform.SetParent(RubikCube.transform);
								}
							}
						}
					}
					// Snapshots the layer first, because the remap reads and writes the same layer
					// and would otherwise overwrite cells it has not read yet.
					for (int jj = 0; jj < MaxArr; jj++)
					{
						for (int kk = 0; kk < MaxArr; kk++)
						{
							if ((iRotate == 0) || (iRotate == (MaxArr - 1))
								|| (kk == 0) || (kk == (MaxArr - 1)) || (jj == 0) || (jj == (MaxArr - 1)))
							{
								CubeObj2[kk, jj] = CubeObj[iRotate, kk, jj];
								for (int ii = 0; ii < 3; ii++)
								{
									CubeColor2[kk, jj, ii] = CubeColor[iRotate, kk, jj, ii];
								}
							}
						}
					}
					if (Mathf.Abs(RotateCubeAngles) < 91)
					{
						// Positive quarter turn: cell [kk,jj] takes the old [jj, MaxArr-1-kk].
						// With MaxArr 3, [0,0] gets old [0,2] and [0,2] gets old [2,2].
						if (RotateCubeAngles > 0)
						{
							for (int jj = 0; jj < MaxArr; jj++)
							{
								for (int kk = 0; kk < MaxArr; kk++)
								{
									if ((iRotate == 0) || (iRotate == (MaxArr - 1)) || (kk == 0) || (kk == (MaxArr - 1)) || (jj == 0) || (jj == (MaxArr - 1)))
									{
										CubeObj[iRotate, kk, jj] = CubeObj2[jj, (MaxArr - 1) - kk];
										for (int ii = 0; ii < 3; ii++)
										{
											CubeColor[iRotate, kk, jj, ii] = CubeColor2[jj, (MaxArr - 1) - kk, ii];
										}
										// A quarter turn about this axis swaps color entries 1 and
										// 2 of each moved piece and keeps entry 0. Cases 2 and 3
										// swap entries 0/2 and 0/1 in the same way.
										int tmpColor = CubeColor[iRotate, kk, jj, 1];
										CubeColor[iRotate, kk, jj, 1] = CubeColor[iRotate, kk, jj, 2];
										CubeColor[iRotate, kk, jj, 2] = tmpColor;
									}
								}
							}
						}
						else
						{
							// Negative quarter turn uses the inverse map: cell [kk,jj] takes old
							// [MaxArr-1-jj, kk]. With MaxArr 3, [0,0] gets old [2,0].
							for (int jj = 0; jj < MaxArr; jj++)
							{
								for (int kk = 0; kk < MaxArr; kk++)
								{
									if ((iRotate == 0) || (iRotate == (MaxArr - 1)) || (kk == 0) || (kk == (MaxArr - 1)) || (jj == 0) || (jj == (MaxArr - 1)))
									{
										CubeObj[iRotate, kk, jj] = CubeObj2[(MaxArr - 1) - jj, kk];
										for (int ii = 0; ii < 3; ii++)
										{
											CubeColor[iRotate, kk, jj, ii] = CubeColor2[(MaxArr - 1) - jj, kk, ii];
										}
										int tmpColor = CubeColor[iRotate, kk, jj, 1];
										CubeColor[iRotate, kk, jj, 1] = CubeColor[iRotate, kk, jj, 2];
										CubeColor[iRotate, kk, jj, 2] = tmpColor;
									}
								}
							}
						}
					}
					else
					{
						// Half turn: cell [kk,jj] takes old [MaxArr-1-kk, MaxArr-1-jj], so [0,0]
						// gets [2,2]. No entries are swapped, since two quarter turns would swap
						// the same pair back.
						for (int jj = 0; jj < MaxArr; jj++)
						{
							for (int kk = 0; kk < MaxArr; kk++)
							{
								if ((iRotate == 0) || (iRotate == (MaxArr - 1)) || (kk == 0) || (kk == (MaxArr - 1)) || (jj == 0) || (jj == (MaxArr - 1)))
								{
									CubeObj[iRotate, kk, jj] = CubeObj2[(MaxArr - 1) - kk, (MaxArr - 1) - jj];
									for (int ii = 0; ii < 3; ii++)
									{
										CubeColor[iRotate, kk, jj, ii] = CubeColor2[(MaxArr - 1) - kk, (MaxArr - 1) - jj, ii];
									}
								}
							}
						}
					}
					// Zero ends the turn. The sound is skipped when muted or while jumping
					// strategies, where many instant turns run in a row.
					intRoteteDirection = 0;
					if ((!StartUP.IsMute) && (!isBackStrategy) && (!isNextStrategy))
					{
						SERotate.Play();
					}
				}
				break;
			// Same sequence about the second index (jRotate). The quarter-turn maps are mirrored
			// relative to case 1: a positive turn takes old [MaxArr-1-jj, kk].
			case 2:
				if (intRotationStep < MaxRotationStep)
				{
					RotateCube.transform.Rotate(0, AnglesOneStep, 0);
					intRotationStep++;
				}
				else
				{
					for (int jj = 0; jj < MaxArr; jj++)
					{
						for (int kk = 0; kk < MaxArr; kk++)
						{
							if ((jRotate == 0) || (jRotate == (MaxArr - 1)))
							{
								CubeObj[kk, jRotate, jj].transform.SetParent(RubikCube.transform);
							}
							else
							{
								if ((kk == 0) || (kk == (MaxArr - 1)) || (jj == 0) || (jj == (MaxArr - 1)))
								{
									CubeObj[kk, jRotate, jj].transform.SetParent(RubikCube.transform);
								}
							}
						}
					}
					for (int jj = 0; jj < MaxArr; jj++)
					{
						for (int kk = 0; kk < MaxArr; kk++)
						{
							if ((kk == 0) || (kk == (MaxArr - 1))
								|| (jRotate == 0) || (jRotate == (MaxArr - 1)) || (jj == 0) || (jj == (MaxArr - 1)))
							{
								CubeObj2[kk, jj] = CubeObj[kk, jRotate, jj];
								for (int ii = 0; ii < 3; ii++)
								{
									CubeColor2[kk, jj, ii] = CubeColor[kk, jRotate, jj, ii];
								}
							}
						}
					}
					if (Mathf.Abs(RotateCubeAngles) < 91)
					{
						if (RotateCubeAngles > 0)
						{
							for (int jj = 0; jj < MaxArr; jj++)
							{
								for (int kk = 0; kk < MaxArr; kk++)
								{
									if ((kk == 0) || (kk == (MaxArr - 1)) || (jRotate == 0) || (jRotate == (MaxArr - 1)) || (jj == 0) || (jj == (MaxArr - 1)))
									{
										CubeObj[kk, jRotate, jj] = CubeObj2[(MaxArr - 1) - jj, kk];
										for (int ii = 0; ii < 3; ii++)
										{
											CubeColor[kk, jRotate, jj, ii] = CubeColor2[(MaxArr - 1) - jj, kk, ii];
										}
										// Exchanges color entries 0 and 2, leaving entry 1 for
										// this axis.
										int tmpColor = CubeColor[kk, jRotate, jj, 0];
										CubeColor[kk, jRotate, jj, 0] = CubeColor[kk, jRotate, jj, 2];
										CubeColor[kk, jRotate, jj, 2] = tmpColor;
									}
								}
							}
						}
						else
						{
							for (int jj = 0; jj < MaxArr; jj++)
							{
								for (int kk = 0; kk < MaxArr; kk++)
								{
									if ((kk == 0) || (kk == (MaxArr - 1)) || (jRotate == 0) || (jRotate == (MaxArr - 1)) || (jj == 0) || (jj == (MaxArr - 1)))
									{
										CubeObj[kk, jRotate, jj] = CubeObj2[jj, (MaxArr - 1) - kk];
										for (int ii = 0; ii < 3; ii++)
										{
											CubeColor[kk, jRotate, jj, ii] = CubeColor2[jj, (MaxArr - 1) - kk, ii];
										}
										int tmpColor = CubeColor[kk, jRotate, jj, 0];
										CubeColor[kk, jRotate, jj, 0] = CubeColor[kk, jRotate, jj, 2];
										CubeColor[kk, jRotate, jj, 2] = tmpColor;
									}
								}
							}
						}
					}
					else
					{
						for (int jj = 0; jj < MaxArr; jj++)
						{
							for (int kk = 0; kk < MaxArr; kk++)
							{
								if ((kk == 0) || (kk == (MaxArr - 1)) || (jRotate == 0) || (jRotate == (MaxArr - 1)) || (jj == 0) || (jj == (MaxArr - 1)))
								{
									CubeObj[kk, jRotate, jj] = CubeObj2[(MaxArr - 1) - kk, (MaxArr - 1) - jj];
									for (int ii = 0; ii < 3; ii++)
									{
										CubeColor[kk, jRotate, jj, ii] = CubeColor2[(MaxArr - 1) - kk, (MaxArr - 1) - jj, ii];
									}
								}
							}
						}
					}
					intRoteteDirection = 0;
					if ((!StartUP.IsMute) && (!isBackStrategy) && (!isNextStrategy))
					{
						SERotate.Play();
					}
				}
				break;
			// Same sequence about the third index (kRotate), using case 1's maps, with color
			// entries 0 and 1 exchanged.
			case 3:
				if (intRotationStep < MaxRotationStep)
				{
					RotateCube.transform.Rotate(0, 0, AnglesOneStep);
					intRotationStep++;
				}
				else
				{
					for (int jj = 0; jj < MaxArr; jj++)
					{
						for (int kk = 0; kk < MaxArr; kk++)
						{
							if ((kRotate == 0) || (kRotate == (MaxArr - 1)))
							{
								CubeObj[kk, jj, kRotate].transform.SetParent(RubikCube.transform);
							}
							else
							{
								if ((kk == 0) || (kk == (MaxArr - 1)) || (jj == 0) || (jj == (MaxArr - 1)))
								{
									CubeObj[kk, jj, kRotate].transform.SetParent(RubikCube.transform);
								}
							}
						}
					}
					for (int jj = 0; jj < MaxArr; jj++)
					{
						for (int kk = 0; kk < MaxArr; kk++)
						{
							if ((kk == 0) || (kk == (MaxArr - 1)) || (jj == 0) || (jj == (MaxArr - 1))
								|| (kRotate == 0) || (kRotate == (MaxArr - 1)))
							{
								CubeObj2[kk, jj] = CubeObj[kk, jj, kRotate];
								for (int ii = 0; ii < 3; ii++)
								{
									CubeColor2[kk, jj, ii] = CubeColor[kk, jj, kRotate, ii];
								}
							}
						}
					}
					if (Mathf.Abs(RotateCubeAngles) < 91)
					{
						if (RotateCubeAngles > 0)
						{
							for (int jj = 0; jj < MaxArr; jj++)
							{
								for (int kk = 0; kk < MaxArr; kk++)
								{
									if ((kk == 0) || (kk == (MaxArr - 1)) || (jj == 0) || (jj == (MaxArr - 1)) || (kRotate == 0) || (kRotate == (MaxArr - 1)))
									{
										CubeObj[kk, jj, kRotate] = CubeObj2[jj, (MaxArr - 1) - kk];
										for (int ii = 0; ii < 3; ii++)
										{
											CubeColor[kk, jj, kRotate, ii] = CubeColor2[jj, (MaxArr - 1) - kk, ii];
										}
										// Exchanges color entries 0 and 1, leaving entry 2 for
										// this axis.
										int tmpColor = CubeColor[kk, jj, kRotate, 0];
										CubeColor[kk, jj, kRotate, 0] = CubeColor[kk, jj, kRotate, 1];
										CubeColor[kk, jj, kRotate, 1] = tmpColor;
									}
								}
							}
						}
						else
						{
							for (int jj = 0; jj < MaxArr; jj++)
							{
								for (int kk = 0; kk < MaxArr; kk++)
								{
									if ((kk == 0) || (kk == (MaxArr - 1)) || (jj == 0) || (jj == (MaxArr - 1)) || (kRotate == 0) || (kRotate == (MaxArr - 1)))
									{
										CubeObj[kk, jj, kRotate] = CubeObj2[(MaxArr - 1) - jj, kk];
										for (int ii = 0; ii < 3; ii++)
										{
											CubeColor[kk, jj, kRotate, ii] = CubeColor2[(MaxArr - 1) - jj, kk, ii];
										}
										int tmpColor = CubeColor[kk, jj, kRotate, 0];
										CubeColor[kk, jj, kRotate, 0] = CubeColor[kk, jj, kRotate, 1];
										CubeColor[kk, jj, kRotate, 1] = tmpColor;
									}
								}
							}
						}
					}
					else
					{
						for (int jj = 0; jj < MaxArr; jj++)
						{
							for (int kk = 0; kk < MaxArr; kk++)
							{
								if ((kk == 0) || (kk == (MaxArr - 1)) || (jj == 0) || (jj == (MaxArr - 1)) || (kRotate == 0) || (kRotate == (MaxArr - 1)))
								{
									CubeObj[kk, jj, kRotate] = CubeObj2[(MaxArr - 1) - kk, (MaxArr - 1) - jj];
									for (int ii = 0; ii < 3; ii++)
									{
										CubeColor[kk, jj, kRotate, ii] = CubeColor2[(MaxArr - 1) - kk, (MaxArr - 1) - jj, ii];
									}
								}
							}
						}
					}
					intRoteteDirection = 0;
					if ((!StartUP.IsMute) && (!isBackStrategy) && (!isNextStrategy))
					{
						SERotate.Play();
					}
				}
				break;
		}
	}

	/// <summary>
	/// Turns the whole RubikCube by fltRubikShowAngle over 20 steps, or 40 beyond 90°, keeping the
	/// per-step angle equal. It then negates the angle and plays the same turn back to the starting
	/// pose.
	/// </summary>
	private void ShowRubikCube()
	{
		if (Mathf.Abs(fltRubikShowAngle) < 91)
		{
			MaxRubikRotationStep = 20;
		}
		else
		{
			MaxRubikRotationStep = 40;
		}

		float AnglesOneStep = fltRubikShowAngle / MaxRubikRotationStep;
		if (intRubikRotationStep < MaxRubikRotationStep)
		{
			switch (intRubikShowDirection)
			{
				case 1:
					RubikCube.transform.Rotate(AnglesOneStep, 0, 0);
					break;
				case 2:
					RubikCube.transform.Rotate(0, AnglesOneStep, 0);
					break;
				case 3:
					RubikCube.transform.Rotate(0, 0, AnglesOneStep);
					break;
			}
			intRubikRotationStep++;
		}
		else
		{
			// isRubikRotationReverse separates the two passes. On the first arrival here the sign
			// flips and the counter restarts; on the second, the show state is cleared.
			if (isRubikRotationReverse)
			{
				isRubikShow = false;
				isRubikRotationReverse = false;
				fltRubikShowAngle = 0;
				intRubikRotationStep = 0;
				// Restarting formerTime makes any wait measured from it begin after the show. With
				// IsAutoPlay set, playback then starts on its own.
				formerTime = Time.time;

				if (IsAutoPlay)
				{
					PlayButton_Clicked();
				}
			}
			else
			{
				isRubikRotationReverse = true;
				fltRubikShowAngle = -fltRubikShowAngle;
				intRubikRotationStep = 0;
				formerTime = Time.time;
			}
		}
	}

	/// <summary>
	/// Works like ShowRubikCube but makes a single pass with no return. When done it clears
	/// isRubikRotate, zeroes the angle and the counter, and restarts formerTime.
	/// </summary>
	private void RotateRubikCube()
	{
		if (Mathf.Abs(fltRubikRotateAngle) < 91)
		{
			MaxRubikRotationStep = 20;
		}
		else
		{
			MaxRubikRotationStep = 40;
		}

		float AnglesOneStep = fltRubikRotateAngle / MaxRubikRotationStep;
		if (intRubikRotationStep < MaxRubikRotationStep)
		{
			switch (intRubikRotateDirection)
			{
				case 1:
					RubikCube.transform.Rotate(AnglesOneStep, 0, 0);
					break;
				case 2:
					RubikCube.transform.Rotate(0, AnglesOneStep, 0);
					break;
				case 3:
					RubikCube.transform.Rotate(0, 0, AnglesOneStep);
					break;
			}
			intRubikRotationStep++;
		}
		else
		{
			isRubikRotate = false;
			isRubikRotationReverse = false;
			fltRubikRotateAngle = 0;
			intRubikRotationStep = 0;
			formerTime = Time.time;
			// Only in strategy 15 does it record that the cube is left turned; the strategy
			// buttons read this flag to know whether to undo the flip.
			if (StrategyNo == 15)
			{
				isRubikRotated = true;
			}
		}
	}

	/// <summary>
	/// Starts forward playback. It highlights the pressed button and hides Play Back, both step
	/// buttons and both strategy buttons, clearing the strategy labels, so no other mode can start
	/// meanwhile.
	/// </summary>
	public void PlayButton_Clicked()
	{
		isPlay = true;
		isStep = false;
		PlayButton.image.color = new Color(1.0f, 0.8f, 0.8f);
		PlayBackButton.enabled = false;
		PlayBackButton.GetComponent<Image>().enabled = false;
		// Moves the hidden button to the first sibling slot, so it is drawn behind the other UI
		// elements.
		PlayBackButton.transform.SetSiblingIndex(0);
		StepForwardButton.enabled = false;
		StepForwardButton.GetComponent<Image>().enabled = false;
		StepBackButton.enabled = false;
		StepBackButton.GetComponent<Image>().enabled = false;
		BackStrategyButton.enabled = false;
		BackStrategyButton.GetComponent<Image>().enabled = false;
		BackStrategyButton.GetComponentInChildren<Text>().text = string.Empty;
		NextStrategyButton.enabled = false;
		NextStrategyButton.GetComponent<Image>().enabled = false;
		NextStrategyButton.GetComponentInChildren<Text>().text = string.Empty;
	}

	/// <summary>
	/// Works like PlayButton_Clicked but with isStep set. The Play and Step Back buttons are left
	/// as they are.
	/// </summary>
	public void StepForwardButton_Clicked()
	{
		isPlay = true;
		isStep = true;
		StepForwardButton.image.color = new Color(1.0f, 0.8f, 0.8f);
		PlayBackButton.enabled = false;
		PlayBackButton.GetComponent<Image>().enabled = false;
		PlayBackButton.transform.SetSiblingIndex(0);
		BackStrategyButton.enabled = false;
		BackStrategyButton.GetComponent<Image>().enabled = false;
		BackStrategyButton.GetComponentInChildren<Text>().text = string.Empty;
		NextStrategyButton.enabled = false;
		NextStrategyButton.GetComponent<Image>().enabled = false;
		NextStrategyButton.GetComponentInChildren<Text>().text = string.Empty;
	}

	/// <summary>
	/// Mirrors PlayButton_Clicked for backward playback. The strategy-jump handlers also call it,
	/// after setting isBackStrategy or isNextStrategy so each turn runs in one step.
	/// </summary>
	public void PlayBackButton_Clicked()
	{
		isPlayBack = true;
		isStep = false;
		PlayBackButton.image.color = new Color(1.0f, 0.8f, 0.8f);
		PlayButton.enabled = false;
		PlayButton.GetComponent<Image>().enabled = false;
		PlayButton.transform.SetSiblingIndex(0);
		StepForwardButton.enabled = false;
		StepForwardButton.GetComponent<Image>().enabled = false;
		StepBackButton.enabled = false;
		StepBackButton.GetComponent<Image>().enabled = false;
		BackStrategyButton.enabled = false;
		BackStrategyButton.GetComponent<Image>().enabled = false;
		BackStrategyButton.GetComponentInChildren<Text>().text = string.Empty;
		NextStrategyButton.enabled = false;
		NextStrategyButton.GetComponent<Image>().enabled = false;
		NextStrategyButton.GetComponentInChildren<Text>().text = string.Empty;
	}

	/// <summary>
	/// Backward single-step mode; the Play Back and Step Forward buttons stay as they are.
	/// </summary>
	public void StepBackButton_Clicked()
	{
		isPlayBack = true;
		isStep = true;
		StepBackButton.image.color = new Color(1.0f, 0.8f, 0.8f);
		PlayButton.enabled = false;
		PlayButton.GetComponent<Image>().enabled = false;
		PlayButton.transform.SetSiblingIndex(0);
		BackStrategyButton.enabled = false;
		BackStrategyButton.GetComponent<Image>().enabled = false;
		BackStrategyButton.GetComponentInChildren<Text>().text = string.Empty;
		NextStrategyButton.enabled = false;
		NextStrategyButton.GetComponent<Image>().enabled = false;
		NextStrategyButton.GetComponentInChildren<Text>().text = string.Empty;
	}

	/// <summary>
	/// Toggles pause through Time.timeScale. At 0, Unity's scaled Time.time stops, so timings
	/// measured from formerTime also hold.
	/// </summary>
	public void PauseButton_Clicked()
	{
		if (!isPause)
		{
			Time.timeScale = 0;
			isPause = true;
			PauseButton.image.color = new Color(1.0f, 0.8f, 0.8f);
			PauseImage.enabled = true;
			PauseText.text = "Pause";
		}
		else
		{
			Time.timeScale = 1;
			isPause = false;
			PauseButton.image.color = new Color(1.0f, 1.0f, 1.0f);
			PauseImage.enabled = false;
			PauseText.text = string.Empty;
		}
	}

	public void BackButton_Clicked()
	{
		SceneManager.LoadScene("Strategy");
	}

	/// <summary>
	/// Sets the static flag on Play before loading the scene, so the new scene finds it already set
	/// when it starts.
	/// </summary>
	public void ToPlayButton_Clicked()
	{
		Play.DoReadRubikCubeFile = true;
		SceneManager.LoadScene("Play");
	}

	/// <summary>
	/// Goes back one strategy. Leaving 15 stops the endless whole-cube turn and undoes a recorded
	/// 180° flip about x. Leaving 16 flips the cube 180° about x and re-arms an endless -180° turn
	/// about axis 1.
	/// </summary>
	public void BackStrategyButton_Clicked()
	{
		if (StrategyNo == 15)
		{
			isRubikRotateForever = false;
			if (isRubikRotated)
			{
				RubikCube.transform.Rotate(180, 0, 0);
				isRubikRotated = false;
			}
		}
		else
		{
			if (StrategyNo == 16)
			{
				RubikCube.transform.Rotate(180, 0, 0);
				isRubikRotated = false;
				isRubikRotateForever = true;
				intRubikRotateDirection = 1;
				fltRubikRotateAngle = -180;
				isRubikRotated = false;
			}
		}

		// Mid-strategy (StrategyStepNo > 0), it rewinds through playback with isBackStrategy set
		// and leaves StrategyNo unchanged here. At the start of a strategy, it steps StrategyNo
		// down and loads that strategy directly.
		if (StrategyStepNo > 0)
		{
			isBackStrategy = true;
			isChangeStrategy = false;
			// Faces are grayed, then recolored from SetCubeColor. IntervalTime becomes 0 instead
			// of the 1.2 that ChangeStrategy sets.
			SetCubeFaceColorGray();
			SetCubeFaceColor(SetCubeColor);
			IntervalTime = 0;
			PlayBackButton_Clicked();
		}
		else
		{
			StrategyNo--;
			ChangeStrategy();
		}
		DisplayMessageImage();
	}

	/// <summary>
	/// Goes forward one strategy. Leaving 14 arms an endless -180° whole-cube turn about axis 1.
	/// Leaving 15 stops it and flips the cube -180° about x, unless isRubikRotated shows that has
	/// already happened.
	/// </summary>
	public void NextStrategyButton_Clicked()
	{
		if (StrategyNo == 14)
		{
			isRubikRotateForever = true;
			intRubikRotateDirection = 1;
			fltRubikRotateAngle = -180;
		}
		else
		{
			if (StrategyNo == 15)
			{
				isRubikRotateForever = false;
				if (!isRubikRotated)
				{
					RubikCube.transform.Rotate(-180, 0, 0);
					isRubikRotated = true;
				}
			}
		}
		// Like BackStrategyButton_Clicked, a strategy already under way is first rewound through
		// backward playback, here with isNextStrategy set.
		if (StrategyStepNo > 0)
		{
			isNextStrategy = true;
			isChangeStrategy = false;
			SetCubeFaceColorGray();
			SetCubeFaceColor(SetCubeColor);
			IntervalTime = 0;
			PlayBackButton_Clicked();
		}
		else
		{
			StrategyNo++;
			ChangeStrategy();
		}
		DisplayMessageImage();
	}

	/// <summary>
	/// StrategyNo is 1-based, so StrategyArr[StrategyNo-1] labels the current strategy; StrategyNo
	/// 1 shows StrategyArr[0]. The label is not rewritten during a strategy jump.
	/// </summary>
	public void ChangeStrategy()
	{
		if ((!isBackStrategy) && (!isNextStrategy))
		{
			if (StartUP.Language == InformationGetter.English)
			{
				LevelText.text = "Strategy " + StrategyArr[StrategyNo - 1] + "\r\nInitial State";
			}
			else
			{
				LevelText.text = "攻略法 " + StrategyArr[StrategyNo - 1] + "\r\n初期状態";
			}
		}

	    SetCubeFaceColorStrategy(StrategyNo);
		SetCubeFaceColor(SetCubeColor);
		// formerTime and IntervalTime 1.2 restart the wait before play. The strategy buttons are
		// re-enabled only outside autoplay.
		formerTime = Time.time;
		IntervalTime = 1.2f;
		if (!IsAutoPlay)
		{
			StrategyButtonEnable();
		}
	}

	/// <summary>
	/// Back is labelled with the previous entry, StrategyArr[StrategyNo-2], and Next with the
	/// following one, StrategyArr[StrategyNo]. StrategyNo 1 hides Back and labels Next with
	/// StrategyArr[1]; StrategyNo equal to StrategyArr.Length hides Next.
	/// </summary>
	public void StrategyButtonEnable()
	{
		if (StrategyNo > 1)
		{
			BackStrategyButton.enabled = true;
			BackStrategyButton.GetComponent<Image>().enabled = true;
			if (StartUP.Language == InformationGetter.English)
			{
				BackStrategyButton.GetComponentInChildren<Text>().text = "Strategy\r\n" + StrategyArr[StrategyNo - 2];
			}
			else
			{
				BackStrategyButton.GetComponentInChildren<Text>().text = "攻略法\r\n" + StrategyArr[StrategyNo - 2];
			}
		}
		else
		{
			BackStrategyButton.enabled = false;
			BackStrategyButton.GetComponent<Image>().enabled = false;
			BackStrategyButton.GetComponentInChildren<Text>().text = string.Empty;
		}
		if (StrategyNo < StrategyArr.Length)
		{
			NextStrategyButton.enabled = true;
			NextStrategyButton.GetComponent<Image>().enabled = true;
			if (StartUP.Language == InformationGetter.English)
			{
				NextStrategyButton.GetComponentInChildren<Text>().text = "Strategy\r\n" + StrategyArr[StrategyNo];
			}
			else
			{
				NextStrategyButton.GetComponentInChildren<Text>().text = "攻略法\r\n" + StrategyArr[StrategyNo];
			}
		}
		else
		{
			NextStrategyButton.enabled = false;
			NextStrategyButton.GetComponent<Image>().enabled = false;
			NextStrategyButton.GetComponentInChildren<Text>().text = string.Empty;
		}
	}

	void ChangeToEnglish()
	{
		BackButton.GetComponentInChildren<Text>().text = "Select\r\nStrategy";
		ToPlayButton.GetComponentInChildren<Text>().text = "Play\r\nScene";
	}

	void ChangeToJapanese()
	{
		BackButton.GetComponentInChildren<Text>().text = "攻略法\r\n選択";
		ToPlayButton.GetComponentInChildren<Text>().text = "プレイ\r\n画面";
	}

	/// <summary>
	/// English text is used only when Language equals InformationGetter.English; any other value
	/// gets the Japanese string. DisplayMessage follows the same rule.
	/// </summary>
	void DisplayTitle(string strMessageE, string strMessageJ)
	{
		if (StartUP.Language == InformationGetter.English)
		{
			TitleText.text = strMessageE;
		}
		else
		{
			TitleText.text = strMessageJ;
		}
	}

	void DisplayMessage(string strMessageE, string strMessageJ)
	{
		if (StartUP.Language == InformationGetter.English)
		{
			MessageText.text = strMessageE;
		}
		else
		{
			MessageText.text = strMessageJ;
		}
	}

	/// <summary>
	/// Also hides both message images, so the second text line and the message image are never
	/// shown together; DisplayMessageImage does the reverse.
	/// </summary>
	void DisplayMessage2(string strMessageE, string strMessageJ)
	{
		if (StartUP.Language == InformationGetter.English)
		{
			MessageText2.text = strMessageE;
		}
		else
		{
			MessageText2.text = strMessageJ;
		}
		MessageImageJ.enabled = false;
		MessageImageE.enabled = false;
	}

	/// <summary>
	/// Shows only the image for the current language and clears MessageText2.
	/// </summary>
	void DisplayMessageImage()
	{
		if (StartUP.Language == InformationGetter.English)
		{
			MessageImageE.enabled = true;
		}
		else
		{
			MessageImageJ.enabled = true;
		}
		MessageText2.text = string.Empty;
	}

	/// <summary>
	/// Mutes through the shared StartUP.IsMute, which the layer-turn sound checks. It also swaps
	/// which of the Sound and Mute buttons is visible and clickable.
	/// </summary>
	public void SoundButton_Clicked()
	{
		StartUP.IsMute = true;
		SoundButton.enabled = false;
		SoundButton.GetComponent<Image>().enabled = false;
		MuteButton.enabled = true;
		MuteButton.GetComponent<Image>().enabled = true;
	}

	/// <summary>
	/// Reverses SoundButton_Clicked: it unmutes and shows the Sound button again.
	/// </summary>
	public void MuteButton_Clicked()
	{
		StartUP.IsMute = false;
		SoundButton.enabled = true;
		SoundButton.GetComponent<Image>().enabled = true;
		MuteButton.enabled = false;
		MuteButton.GetComponent<Image>().enabled = false;
	}
}
