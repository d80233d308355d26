using System;
using System.Diagnostics;
using System.Management;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Drawing.Imaging;

namespace IxneRio
{
	public partial class frmMain : Form
	{
		private void AddDescriptionsToGRBLSettingsRecd()
		{
			string str = "";
			StringBuilder stringBuilder = new StringBuilder();
			checked
			{
				int num = mintGRBLSettingsRecdCount - 1;
				for (int i = 0; i <= num; i++)
				{
					str = mstrGRBLSettingsRecd[i];
					if (str.Contains("$110=") || str.Contains("$111=") || str.Contains("$112="))
					{
						GetMotorSpeedsIfA110(str);
					}
					if (str.Contains("$0"))
					{
						str += " (Step pulse, microseconds)";
					}
					else if (str.Contains("$1="))
					{
						str += " (Step idle delay, milliseconds)";
					}
					else if (str.Contains("$2="))
					{
						str += " (Step port invert, mask)";
					}
					else if (str.Contains("$3="))
					{
						str += " (Direction port invert, mask)";
					}
					else if (str.Contains("$4"))
					{
						str += " (Step enable invert, boolean)";
					}
					else if (str.Contains("$5"))
					{
						str += " (Limit pins invert, boolean)";
					}
					else if (str.Contains("$6"))
					{
						str += " (Probe pin invert, boolean)";
					}
					else if (str.Contains("$10="))
					{
						str += " (Status report, mask)";
					}
					else if (str.Contains("$11="))
					{
						str += " (Junction deviation, mm)";
					}
					else if (str.Contains("$12="))
					{
						str += " (Arc tolerance, mm)";
					}
					else if (str.Contains("$13="))
					{
						str += " (Report inches, boolean)";
					}
					else if (str.Contains("$20"))
					{
						str += " (Soft limits, boolean)";
					}
					else if (str.Contains("$21"))
					{
						str += " (Hard limits, boolean)";
					}
					else if (str.Contains("$22"))
					{
						str += " (Homing cycle, boolean)";
					}
					else if (str.Contains("$23"))
					{
						str += " (Homing dir invert, mask)";
					}
					else if (str.Contains("$24"))
					{
						str += " (Homing feed, mm/min)";
					}
					else if (str.Contains("$25"))
					{
						str += " (Homing seek, mm/min)";
					}
					else if (str.Contains("$26"))
					{
						str += " (Homing debounce, milliseconds)";
					}
					else if (str.Contains("$27"))
					{
						str += " (Homing pull-off, mm)";
					}
					else if (str.Contains("$30"))
					{
						str += " (Max spindle speed, RPM)";
					}
					else if (str.Contains("$31"))
					{
						str += " (Min spindle speed, RPM)";
					}
					else if (str.Contains("$32"))
					{
						str += " (Laser mode, boolean)";
					}
					else if (str.Contains("$100"))
					{
						str += " (X steps/mm)";
					}
					else if (str.Contains("$101"))
					{
						str += " (Y steps/mm)";
					}
					else if (str.Contains("$102"))
					{
						str += " (Z steps/mm)";
					}
					else if (str.Contains("$110"))
					{
						str += " (X Max rate, mm/min)";
					}
					else if (str.Contains("$111"))
					{
						str += " (Y Max rate, mm/min)";
					}
					else if (str.Contains("$112"))
					{
						str += " (Z Max rate, mm/min)";
					}
					else if (str.Contains("$120"))
					{
						str += " (X Acceleration, mm/sec^2)";
					}
					else if (str.Contains("$121"))
					{
						str += " (Y Acceleration, mm/sec^2)";
					}
					else if (str.Contains("$122"))
					{
						str += " (Z Acceleration, mm/sec^2)";
					}
					else if (str.Contains("$130"))
					{
						str += " (X Max travel, mm)";
					}
					else if (str.Contains("$131"))
					{
						str += " (Y Max travel, mm)";
					}
					else if (str.Contains("$132"))
					{
						str += " (Z Max travel, mm)";
					}
					str += "\r\n";
					_ = stringBuilder.Append(str);
				}
				mstrGRBLSettingsWithDesc = stringBuilder.ToString();
			}
		}

		private int IsAG00ToG03(string str)
		{
			int result = 0;
			if (str == null)
			{
				result = 0;
			}
			else
			{
				checked
				{
					int num = 3;
					for (int i = 0; i <= num; i++)
					{
						if (str.IndexOf("G0" + i.ToString(), 0) > -1)
						{
							result = 1;
							break;
						}
					}
				}
			}
			return result;
		}

		private bool LicensedToDoThis()
		{
			if (!(mstrLicenseLevel == "4" | mstrLicenseLevel == "7" | mintApprovedSampleFile == 0))
			{
				if (mintGCodeRunLineIndex >= 30 | mintMCodeRunLineIndex >= 15)
				{
					_ = MessageBox.Show("To run more lines of GCode, you must purchase a license. However, for testing purposes, you can run the sample GCode Files that come with the software in their entirety.");
					txtCommand.Text = "";
					mintCancel = 0;
					mintPause = 0;
					mintRunningGCode = 0;
					txtControllerState.Text = "Stopped";
					tmrTimeSecond.Enabled = true;
					tmrTimeSecond.Start();
					return false;
				}
			}
			return true;
		}

		private void UpdateJobTimeAndScreen()
		{
			checked
			{
				if (mintGCodeRunLineIndex < progressBarRunGCode.Maximum)
				{
					progressBarRunGCode.Value = mintGCodeRunLineIndex;
				}
				if (mintGCodeRunLineIndex <= lstGCode.Items.Count - 1)
				{
					lstGCode.SelectedIndex = mintGCodeRunLineIndex;
				}
				if (mintGCodeRunLineIndex % 10 == 0)
				{
					lblGCodeLineIndexAndCount.Text = "GCode: " + (mintGCodeRunLineIndex + 1).ToString() + " / " + lstGCode.Items.Count.ToString();
				}
				if (lstGCode.SelectedIndex > 1)
				{
					dtmEnd2 = DateTime.Now;
					dtmEnd3 = DateTime.Now;
					TimeSpan timeSpan = dtmEnd2 - dtmBeg2;
					TimeSpan timeSpan2 = dtmEnd3 - dtmBeg3;
					if (timeSpan2.Seconds > 5)
					{
						dtmBeg3 = DateTime.Now;
						if (timeSpan.Seconds > 1)
						{
							lblJobDuration.Text = timeSpan.ToString("hh\\:mm\\:ss");
							lblDate.Text = DateTime.Now.ToString("MM-dd");
							lblTime.Text = DateTime.Now.ToString("hh:mm");
							lblAMPM.Text = DateTime.Now.ToString("tt");
						}
						double num = (double)lstGCode.Items.Count / (double)(lstGCode.SelectedIndex + 1);
						TimeSpan timeSpan3 = TimeSpan.FromMinutes(timeSpan.TotalMinutes * num);
						DateTime right = dtmBeg2.Add(timeSpan3);
						lblJobDuration.Text = timeSpan3.ToString("hh\\:mm\\:ss");
						lblEndTimeDesc.Text = "Est End Time";
						lblEndTime.Text = right.ToString("hh\\:mm\\:ss");
					}
				}
				int height = lstGCode.Height;
				checked
				{
					int num2 = height / lstGCode.ItemHeight;
					if (lstGCode.SelectedIndex > num2 - 7)
					{
						lstGCode.TopIndex = lstGCode.SelectedIndex - (num2 - 7);
					}
				}
			}
		}

		public void StopRunningGCodeAndResetVars()
		{
			mintGCodeRunLineIndex--;
			txtCommand.Text = "";
			mintRunPurgeNozzleMacro = 0;
			mintBatchPrintedCount = 0;
			mintRunNextBatchPart = 0;
			mintCancel = 0;
			mintPause = 0;
			mintRunningGCode = 0;
			mintStopped = 1;
			txtControllerState.Text = "Stopped";
			mintSendExtraCommands = 0;
			mintExtraCommandCount = 0;
			mintExtraCommandIndex = -1;
			mintSendRunGCodeCommands = 0;
			mintRunGCodeCommandCount = 0;
			mintRunGCodeCommandIndex = -1;
			tmrTimeSecond.Enabled = true;
			tmrTimeSecond.Start();
			tmrJobTime.Stop();
			tmrJobTime.Enabled = false;
			checked
			{
				if (mintUseMCode == 0)
				{
					lblGCodeLineIndexAndCount.Text = "GCode: " + (mintGCodeRunLineIndex + 1).ToString() + " / " + lstGCode.Items.Count.ToString();
					if (mintGCodeRunLineIndex < -1)
					{
						mintGCodeRunLineIndex = -1;
					}
					if (mintGCodeRunLineIndex > lstGCode.Items.Count - 1)
					{
						mintGCodeRunLineIndex = lstGCode.Items.Count - 1;
					}
				}
				else
				{
					lblGCodeLineIndexAndCount.Text = "MCode: " + (mintMCodeRunLineIndex + 1).ToString() + " / " + lstMCode.Items.Count.ToString();
					if (mintMCodeRunLineIndex > lstMCode.Items.Count - 1)
					{
						mintMCodeRunLineIndex = lstMCode.Items.Count - 1;
					}
					lstMCode.SelectedIndex = mintMCodeRunLineIndex;
				}
			}
		}

		private string GetNextLineOfGCodeG00ToG03Only(int intGCodeRunLineIndex, ref int intSuccess, ref int intLastIndexRead, double dblLastX, double dblLastY)
		{
			int num = checked(intGCodeRunLineIndex - 1);
			string text;
			while (true)
			{
				text = "";
				checked
				{
					num++;
					if (num > lstGCode.Items.Count - 1 || mintCancel == 1)
					{
						intSuccess = 0;
						return text;
					}
					text = lstGCode.Items[num].ToString();
					text = text.Trim();
					if (IsAG00ToG03(text) == 0)
					{
						continue;
					}
					if (text == "" | text == "\r")
					{
						continue;
					}
					if (text.Length >= 2 && text.Substring(0, 2) == "//")
					{
						continue;
					}
					int num2 = -1;
					num2 = text.IndexOf(mstrCommentChar, 0);
					if (num2 == 0)
					{
						continue;
					}
					if (num2 > 0)
					{
						text = text.Substring(0, num2);
						text = text.Trim();
					}
					GetXYZFromGCode(text, out var x, out var y, out var _);
					if (x != dblLastX || y != dblLastY)
					{
						break;
					}
				}
			}
			intSuccess = 1;
			intLastIndexRead = num;
			return text;
		}

		private string GetNextLineOfGCodeOrMCode(ref int intReturn)
		{
			string text = "";
			int intGoToNextLine;
			while (true)
			{
				text = "";
				checked
				{
					if (mintUseMCode == 0)
					{
						mintGCodeRunLineIndex++;
						if (mintGCodeRunLineIndex > lstGCode.Items.Count - 1 || mintCancel == 1)
						{
							if (mintBatchMode == 0)
							{
								StopRunningGCodeAndResetVars();
							}
							intReturn = 1;
							if (mintBatchMode == 1)
							{
								mintRunNextBatchPart = 1;
							}
							return text;
						}
						if (mintGCodeRunLineIndex == -1)
						{
							mintGCodeRunLineIndex = 0;
						}
						text = lstGCode.Items[mintGCodeRunLineIndex].ToString();
						if (mintFirmware == 1 && mintBatchMode == 1 && text.Contains("G01 E-") && mintGCodeRunLineIndex == lstGCode.Items.Count - 1)
						{
							text = "G90";
							mintRunNextBatchPart = 1;
						}
						text = text.Trim();
						if (text == "" || text == "\r" || (text.Length >= 2 && text.Substring(0, 2) == "//"))
						{
							continue;
						}
						intGoToNextLine = 0;
						if (text.Substring(0, 1) == "T" && IsNumeric(text.Substring(1, 1)))
						{
							_ = MessageBox.Show("Change Tool");
							StopRunningGCodeAndResetVars();
							mintGCodeRunLineIndex++;
							lstGCode.SelectedIndex = lstGCode.SelectedIndex + 1;
							intGoToNextLine = 0;
							return "";
						}
						if (text == "M6" || text == "M06")
						{
							if (IsNumeric(text.Substring(1, 1)))
							{
								_ = MessageBox.Show("Change Tool");
								StopRunningGCodeAndResetVars();
								mintGCodeRunLineIndex++;
								lstGCode.SelectedIndex = lstGCode.SelectedIndex + 1;
								intGoToNextLine = 0;
								return "";
							}
						}
						intReturn = 0;
						ProcessCustomCommands(ref text, ref intGoToNextLine, ref intReturn);
						if (mintStopped == 1)
						{
							return "";
						}
						if (intGoToNextLine == 1)
						{
							continue;
						}
						int num = -1;
						num = text.IndexOf(mstrCommentChar, 0);
						if (num == 0)
						{
							continue;
						}
						if (num > 0)
						{
							text = text.Substring(0, num);
							text = text.Trim();
						}
						break;
					}
					mintMCodeRunLineIndex++;
					if (mintMCodeRunLineIndex > lstMCode.Items.Count - 1 || mintCancel == 1)
					{
						StopRunningGCodeAndResetVars();
						intReturn = 1;
						return text;
					}
					lstMCode.SelectedIndex = mintMCodeRunLineIndex;
					text = lstMCode.Items[mintMCodeRunLineIndex].ToString();
					text = text.Trim();
					if (text == "" || text == "\r" || (text.Length >= 2 && text.Substring(0, 2) == "//"))
					{
						continue;
					}
					int num2 = -1;
					num2 = text.IndexOf(mstrCommentChar, 0);
					if (num2 != 0)
					{
						if (num2 > 0)
						{
							text = text.Substring(0, num2);
							text = text.Trim();
						}
						break;
					}
				}
			}
			return text;
		}

		private void ProcessCustomCommands(ref string strLine, ref int intGoToNextLine, ref int intReturn)
		{
			if (strLine == "PauseButton")
			{
				mintQMarkSentAfterPauseOrFeedHold = 0;
				mintPause = 1;
				mintRunningGCode = 0;
				txtControllerState.Text = "Paused";
				intGoToNextLine = 1;
			}
			if (strLine == "Pause")
			{
				txtControllerState.Text = "Pausing for 5 seconds";
				Thread.Sleep(5000);
				intGoToNextLine = 1;
			}
			if (strLine.IndexOf("Pause ", 0) == 0)
			{
				int millisecondsTimeout = Convert.ToInt32(strLine.Substring(6, strLine.Length - 6));
				txtControllerState.Text = "Pausing for " + millisecondsTimeout.ToString() + " milliseconds";
				Thread.Sleep(millisecondsTimeout);
				intGoToNextLine = 1;
			}
			if (strLine.Contains("(MessageBoxAndStop "))
			{
				string text = strLine.Substring(19, strLine.Length - 19);
				int num = checked(text.Length - 1);
				text = text.Substring(0, num + 1);
				_ = MessageBox.Show(text);
				StopRunningGCodeAndResetVars();
				checked
				{
					mintGCodeRunLineIndex += 2;
					lstGCode.SelectedIndex = lstGCode.SelectedIndex + 2;
					intGoToNextLine = 0;
					wait(500);
				}
				return;
			}
			else if (strLine.Contains("(MessageBox "))
			{
				checked
				{
					string text2 = strLine.Substring(12, strLine.Length - 12);
					int num2 = text2.Length - 1;
					text2 = text2.Substring(0, num2 + 1);
					intGoToNextLine = 1;
					_ = MessageBox.Show(text2);
				}
				wait(500);
			}
			if (strLine.IndexOf("Audio ", 0) > -1)
			{
				string text3 = strLine.Substring(6, strLine.Length - 6);
				if (text3 != "")
				{
					PlayMediaFile(text3);
					intGoToNextLine = 1;
				}
			}
			if (strLine.IndexOf("ProcessStart ", 0) > -1)
			{
				string text4 = strLine.Substring(13, strLine.Length - 13);
				if (text4 != "")
				{
					ProcessStartInfo processStartInfo = new ProcessStartInfo("cmd", "/c " + text4);
					processStartInfo.UseShellExecute = false;
					processStartInfo.CreateNoWindow = true;
					Process process = new Process
					{
						StartInfo = processStartInfo
					};
					process.Start();
					process.WaitForExit();
					intGoToNextLine = 1;
				}
			}
		}

		private void UpdateFeedRateInGUI(ref string strCommand)
		{
			int num = strCommand.IndexOf("F", 0);
			checked
			{
				if (num > -1)
				{
					int num2 = checked(num + 1);
					int num3 = strCommand.IndexOf("/", num2);
					int num4 = strCommand.IndexOf(" ", num2);
					if (num3 > -1)
					{
						mdblCurrentFeedRateInGCode = Convert.ToDouble(strCommand.Substring(num2, num3 - num2));
					}
					else if (num4 > -1)
					{
						mdblCurrentFeedRateInGCode = Convert.ToDouble(strCommand.Substring(num2, num4 - num2));
					}
					else
					{
						num3 = strCommand.Length;
						if (num3 - num2 < 12)
						{
							mdblCurrentFeedRateInGCode = Convert.ToDouble(strCommand.Substring(num2, num3 - num2));
						}
					}
				}
				mdblCurrentFeedRateInGCode = Math.Round(mdblCurrentFeedRateInGCode, 0);
				txtCurrentFeedRateInGCode.Text = mdblCurrentFeedRateInGCode.ToString();
				txtCurrentFeedRateInGCode.Refresh();
				mintAdjustedFeedRate = Convert.ToInt32(Math.Round(mdblCurrentFeedRateInGCode * mdblFeedRateAdjustmentRate));
				txtAdjustedFeedRate.Text = mintAdjustedFeedRate.ToString();
				txtAdjustedFeedRate.Refresh();
				int num5 = strCommand.IndexOf("F", 0);
				if (num5 == -1)
				{
					if (strCommand.Contains(" X") || strCommand.Contains(" Y"))
					{
						strCommand = strCommand.Replace("G00", "G01");
						strCommand = strCommand + " F" + mintAdjustedFeedRate.ToString();
					}
				}
				else if (strCommand.Contains(" X") || strCommand.Contains(" Y"))
				{
					int num6 = strCommand.IndexOf(" ", num5);
					strCommand = strCommand.Substring(0, num5 + 1) + mintAdjustedFeedRate.ToString() + ((num6 > -1) ? strCommand.Substring(num6) : "");
				}
			}
		}

		private double GetDistanceToCurrentPoint(ref string strLine)
		{
			double x = 0.0;
			double y = 0.0;
			double z = 0.0;
			GetXYZFromGCode(strLine, out x, out y, out z);
			double num = 0.0;
			if (x != 0.0 || y != 0.0)
			{
				if (x == 0.0 && y != 0.0)
				{
					x = mdblLastX1;
				}
				if (y == 0.0 && x != 0.0)
				{
					y = mdblLastY1;
				}
				num = Math.Round(GetDistance(mdblLastX1, mdblLastY1, x, y), 3);
				num = ((mintUseInches != 0) ? Math.Round(num, 4) : Math.Round(num, 3));
				mdblLastX1 = x;
				mdblLastY1 = y;
			}
			return num;
		}

		private void GetMaxAngleWithinADistance(int intStartingIndex, double dblLookAheadDistance, string strPreviousLine, out double dblMaxAngleDegrees, out double dblAdjustedFeedRateForAngle, out double dblAdjustedFeedRateForAngleForDisplay)
		{
			double x = 0.0;
			double y = 0.0;
			double x2 = 0.0;
			double y2 = 0.0;
			double z = 0.0;
			double num = 0.0;
			int intSuccess = 0;
			dblAdjustedFeedRateForAngle = 0.0;
			string text = "";
			string text2 = "";
			double num2 = 0.0;
			double num3 = 0.0;
			checked
			{
				int intLastIndexRead = -1;
				double num4 = 0.0;
				dblMaxAngleDegrees = 0.0;
				dblAdjustedFeedRateForAngleForDisplay = 1.0;
				int num5 = intStartingIndex;
				do
				{
					GetXYZFromGCode(strPreviousLine, out var x4, out var y4, out var _);
					text = GetNextLineOfGCodeG00ToG03Only(num5, ref intSuccess, ref intLastIndexRead, x4, y4);
					if (intSuccess != 1)
					{
						break;
					}
					GetXYZFromGCode(text, out x, out y, out z);
					num = GetDistance(x4, y4, x, y);
					num4 += num;
					num5 = intLastIndexRead + 1;
					text2 = GetNextLineOfGCodeG00ToG03Only(num5, ref intSuccess, ref intLastIndexRead, x, y);
					if (intSuccess != 1)
					{
						dblMaxAngleDegrees = 160.0;
						break;
					}
					GetXYZFromGCode(text2, out x2, out y2, out z);
					num = GetDistance(x, y, x2, y2);
					num4 += num;
					num2 = GetAngleBetween2Lines(x4, y4, x, y, x, y, x2, y2);
					if (num2 < 0.0)
					{
						num3 = RadianToDegree(num2) + 360.0;
					}
					else
					{
						num3 = RadianToDegree(num2);
					}
					double num6 = Math.Abs(num3);
					if (num6 > 180.0)
					{
						num6 = 360.0 - num6;
					}
					num6 = Math.Round(num6, 6);
					if (num6 > dblMaxAngleDegrees)
					{
						dblMaxAngleDegrees = Math.Round(num6, 1);
					}
					num5 = intLastIndexRead + 1;
					strPreviousLine = text;
				}
				while (!(num4 >= dblLookAheadDistance));
				if (dblMaxAngleDegrees < 0.5)
				{
					dblAdjustedFeedRateForAngle = (double)mintAdjustedFeedRate * 0.95;
				}
				else if (dblMaxAngleDegrees < 1.0)
				{
					dblAdjustedFeedRateForAngle = (double)mintAdjustedFeedRate * 0.9;
				}
				else if (dblMaxAngleDegrees < 2.0)
				{
					dblAdjustedFeedRateForAngle = (double)mintAdjustedFeedRate * 0.85;
				}
				else if (dblMaxAngleDegrees < 3.0)
				{
					dblAdjustedFeedRateForAngle = (double)mintAdjustedFeedRate * 0.8;
				}
				else if (dblMaxAngleDegrees < 4.0)
				{
					dblAdjustedFeedRateForAngle = (double)mintAdjustedFeedRate * 0.75;
				}
				else if (dblMaxAngleDegrees < 5.0)
				{
					dblAdjustedFeedRateForAngle = (double)mintAdjustedFeedRate * 0.7;
				}
				else if (dblMaxAngleDegrees < 7.0)
				{
					dblAdjustedFeedRateForAngle = (double)mintAdjustedFeedRate * 0.65;
				}
				else if (dblMaxAngleDegrees < 10.0)
				{
					dblAdjustedFeedRateForAngle = (double)mintAdjustedFeedRate * 0.6;
				}
				else if (dblMaxAngleDegrees < 15.0)
				{
					dblAdjustedFeedRateForAngle = (double)mintAdjustedFeedRate * 0.55;
				}
				else if (dblMaxAngleDegrees < 20.0)
				{
					dblAdjustedFeedRateForAngle = (double)mintAdjustedFeedRate * 0.42;
				}
				else if (dblMaxAngleDegrees < 25.0)
				{
					dblAdjustedFeedRateForAngle = (double)mintAdjustedFeedRate * 0.35;
				}
				else if (dblMaxAngleDegrees < 30.0)
				{
					dblAdjustedFeedRateForAngle = (double)mintAdjustedFeedRate * 0.28;
				}
				else if (dblMaxAngleDegrees < 35.0)
				{
					dblAdjustedFeedRateForAngle = (double)mintAdjustedFeedRate * 0.25;
				}
				else if (dblMaxAngleDegrees < 40.0)
				{
					dblAdjustedFeedRateForAngle = (double)mintAdjustedFeedRate * 0.217;
				}
				else if (dblMaxAngleDegrees < 45.0)
				{
					dblAdjustedFeedRateForAngle = (double)mintAdjustedFeedRate * 0.19;
				}
				else if (dblMaxAngleDegrees < 50.0)
				{
					dblAdjustedFeedRateForAngle = (double)mintAdjustedFeedRate * 0.165;
				}
				else if (dblMaxAngleDegrees < 55.0)
				{
					dblAdjustedFeedRateForAngle = (double)mintAdjustedFeedRate * 0.14;
				}
				else if (dblMaxAngleDegrees < 60.0)
				{
					dblAdjustedFeedRateForAngle = (double)mintAdjustedFeedRate * 0.12;
				}
				else if (dblMaxAngleDegrees < 70.0)
				{
					dblAdjustedFeedRateForAngle = (double)mintAdjustedFeedRate * 0.1;
				}
				else if (dblMaxAngleDegrees < 80.0)
				{
					dblAdjustedFeedRateForAngle = (double)mintAdjustedFeedRate * 0.075;
				}
				else if (dblMaxAngleDegrees < 90.0)
				{
					dblAdjustedFeedRateForAngle = (double)mintAdjustedFeedRate * 0.06;
				}
				else if (dblMaxAngleDegrees < 110.0)
				{
					dblAdjustedFeedRateForAngle = (double)mintAdjustedFeedRate * 0.042;
				}
				else if (dblMaxAngleDegrees < 135.0)
				{
					dblAdjustedFeedRateForAngle = (double)mintAdjustedFeedRate * 0.036;
				}
				else if (dblMaxAngleDegrees >= 135.0)
				{
					dblAdjustedFeedRateForAngle = (double)mintAdjustedFeedRate * 0.027;
				}
				dblAdjustedFeedRateForAngle = ((mintUseInches != 0) ? Math.Round(dblAdjustedFeedRateForAngle, 3) : Math.Round(dblAdjustedFeedRateForAngle, 0));
				dblAdjustedFeedRateForAngleForDisplay = ((mintUseInches != 0) ? Math.Round(dblAdjustedFeedRateForAngle, 3) : Math.Round(dblAdjustedFeedRateForAngle, 0));
				mdblLastFeedRate = dblAdjustedFeedRateForAngle;
			}
		}

		private void GetAngleOfNextLine(ref string strPreviousLine, ref string strLine, ref string strNextLine, ref double dblAngleOfNextLine, ref double dblAdjustedFeedRateForAngle)
		{
			double x = 0.0;
			double y = 0.0;
			double x2 = 0.0;
			double y2 = 0.0;
			double z = 0.0;
			dblAdjustedFeedRateForAngle = 0.0;
			double x4 = 0.0;
			double y4 = 0.0;
			double z2 = 0.0;
			checked
			{
				GetXYZFromGCode(strPreviousLine, out x4, out y4, out z2);
				GetXYZFromGCode(strLine, out x, out y, out z);
				GetXYZFromGCode(strNextLine, out x2, out y2, out z);
				double angleBetween2Lines = GetAngleBetween2Lines(x4, y4, x, y, x, y, x2, y2);
				double num;
				if (angleBetween2Lines < 0.0)
				{
					num = RadianToDegree(angleBetween2Lines) + 360.0;
				}
				else
				{
					num = RadianToDegree(angleBetween2Lines);
				}
				double num2 = Math.Abs(num);
				if (num2 > 180.0)
				{
					num2 = 360.0 - num2;
				}
				dblAngleOfNextLine = Math.Round(num2, 1);
				if (num2 < 1.0)
				{
					dblAdjustedFeedRateForAngle = (double)mintAdjustedFeedRate * 0.975;
				}
				else if (num2 < 2.0)
				{
					dblAdjustedFeedRateForAngle = (double)mintAdjustedFeedRate * 0.95;
				}
				else if (num2 < 3.0)
				{
					dblAdjustedFeedRateForAngle = (double)mintAdjustedFeedRate * 0.925;
				}
				else if (num2 < 5.0)
				{
					dblAdjustedFeedRateForAngle = (double)mintAdjustedFeedRate * 0.9;
				}
				else if (num2 < 7.0)
				{
					dblAdjustedFeedRateForAngle = (double)mintAdjustedFeedRate * 0.875;
				}
				else if (num2 < 10.0)
				{
					dblAdjustedFeedRateForAngle = (double)mintAdjustedFeedRate * 0.8;
				}
				else if (num2 < 15.0)
				{
					dblAdjustedFeedRateForAngle = (double)mintAdjustedFeedRate * 0.7;
				}
				else if (num2 < 20.0)
				{
					dblAdjustedFeedRateForAngle = (double)mintAdjustedFeedRate * 0.6;
				}
				else if (num2 < 30.0)
				{
					dblAdjustedFeedRateForAngle = (double)mintAdjustedFeedRate * 0.45;
				}
				else if (num2 < 45.0)
				{
					dblAdjustedFeedRateForAngle = (double)mintAdjustedFeedRate * 0.32;
				}
				else if (num2 < 60.0)
				{
					dblAdjustedFeedRateForAngle = (double)mintAdjustedFeedRate * 0.22;
				}
				else if (num2 < 75.0)
				{
					dblAdjustedFeedRateForAngle = (double)mintAdjustedFeedRate * 0.15;
				}
				else if (num2 < 90.0)
				{
					dblAdjustedFeedRateForAngle = (double)mintAdjustedFeedRate * 0.08;
				}
				else if (num2 < 110.0)
				{
					dblAdjustedFeedRateForAngle = (double)mintAdjustedFeedRate * 0.04;
				}
				else if (num2 < 135.0)
				{
					dblAdjustedFeedRateForAngle = (double)mintAdjustedFeedRate * 0.032;
				}
				else if (num2 >= 135.0)
				{
					dblAdjustedFeedRateForAngle = (double)mintAdjustedFeedRate * 0.027;
				}
				dblAdjustedFeedRateForAngle = ((mintUseInches != 0) ? Math.Round(dblAdjustedFeedRateForAngle, 3) : Math.Round(dblAdjustedFeedRateForAngle, 0));
				mdblLastFeedRate = dblAdjustedFeedRateForAngle;
			}
		}

		private double GetDiagonalFeedRateMultiplyer(ref string strPreviousLine, ref string strLine)
		{
			GetXYZFromGCode(strPreviousLine, out var x, out var y, out var _);
			GetXYZFromGCode(strLine, out var x2, out var y2, out var _);
			double result = 1.0;
			double num = 0.0;
			if (y2 - y != 0.0 && x2 - x != 0.0)
			{
				num = ((!(Math.Abs(y2 - y) > Math.Abs(x2 - x))) ? Math.Abs((x2 - x) / (y2 - y)) : Math.Abs((y2 - y) / Math.Abs(x2 - x)));
				if (num < 6.0)
				{
					if (num < 1.5)
					{
						result = 0.6;
					}
					else if (num < 3.0)
					{
						result = 0.7;
					}
					else if (num < 5.0)
					{
						result = 0.8;
					}
				}
			}
			return result;
		}

		private double GetDistanceFeedRateMultiplyer(ref double dblDistanceToCurrentPoint)
		{
			double result = 1.0;
			if (dblDistanceToCurrentPoint > mdblLengthOf170mm)
			{
				result = 0.4;
			}
			else if (dblDistanceToCurrentPoint > mdblLengthOf145mm)
			{
				result = 0.45;
			}
			else if (dblDistanceToCurrentPoint > mdblLengthOf120mm)
			{
				result = 0.5;
			}
			else if (dblDistanceToCurrentPoint > mdblLengthOf100mm)
			{
				result = 0.6;
			}
			else if (dblDistanceToCurrentPoint > mdblLengthOf80mm)
			{
				result = 0.65;
			}
			else if (dblDistanceToCurrentPoint > mdblLengthOf60mm)
			{
				result = 0.7;
			}
			else if (dblDistanceToCurrentPoint > mdblLengthOf40mm)
			{
				result = 0.75;
			}
			else if (dblDistanceToCurrentPoint > mdblLengthOf30mm)
			{
				result = 0.8;
			}
			else if (dblDistanceToCurrentPoint > mdblLengthOf15mm)
			{
				result = 0.9;
			}
			else if (dblDistanceToCurrentPoint > mdblLengthOf10mm)
			{
				result = 0.95;
			}
			return result;
		}
	}
}
