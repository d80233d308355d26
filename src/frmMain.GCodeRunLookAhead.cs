/*
 * Drives the line-by-line run of a loaded G-code or M-code list on the main form.
 * GetNextLineOfGCodeOrMCode advances the shared index mintGCodeRunLineIndex or
 * mintMCodeRunLineIndex, strips comments and acts on embedded commands through
 * ProcessCustomCommands. It calls StopRunningGCodeAndResetVars on cancel, on a tool change, or at
 * the end when not in batch mode. UpdateFeedRateInGUI parses a line's F word, sets
 * mintAdjustedFeedRate and rewrites the command with it; the angle methods then scale that value
 * by the sharpness of upcoming corners, found with GetNextLineOfGCodeG00ToG03Only, and store the
 * result in mdblLastFeedRate. GetDistanceToCurrentPoint carries the last XY point between calls in
 * mdblLastX1/mdblLastY1, and the remaining methods refresh progress and time estimates, cap runs
 * for some license levels and annotate the received controller settings.
 */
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
		/// <summary>
		/// Builds mstrGRBLSettingsWithDesc from the first mintGRBLSettingsRecdCount entries of
		/// mstrGRBLSettingsRecd. A description is appended to each recognised "$n=value" line,
		/// unrecognised lines are kept unchanged, and every entry ends with CRLF. Lines for $110 to
		/// $112 are also passed to GetMotorSpeedsIfA110 before any description is added.
		/// </summary>
		private void AddDescriptionsToGRBLSettingsRecd()
		{
			string strSetting = "";
			StringBuilder strbldSettings = new StringBuilder();
			checked
			{
				// With a count of zero the bound is -1, the loop body never runs and the result is
				// an empty string.
				int intLastSettingIndex = mintGRBLSettingsRecdCount - 1;
				for (int i = 0; i <= intLastSettingIndex; i++)
				{
					strSetting = mstrGRBLSettingsRecd[i];
					if (strSetting.Contains("$110=") || strSetting.Contains("$111=") || strSetting.Contains("$112="))
					{
						GetMotorSpeedsIfA110(strSetting);
					}
					// The chain stops at the first match, so keys that are a prefix of longer ones
					// ($1, $2, $3, $10 to $13) include "=" in their pattern. For example
					// "$100=250" contains neither "$1=" nor "$10=", so it falls through to the
					// "$100" branch; keep this in mind when adding keys.
					if (strSetting.Contains("$0"))
					{
						strSetting += " (Step pulse, microseconds)";
					}
					else if (strSetting.Contains("$1="))
					{
						strSetting += " (Step idle delay, milliseconds)";
					}
					else if (strSetting.Contains("$2="))
					{
						strSetting += " (Step port invert, mask)";
					}
					else if (strSetting.Contains("$3="))
					{
						strSetting += " (Direction port invert, mask)";
					}
					else if (strSetting.Contains("$4"))
					{
						strSetting += " (Step enable invert, boolean)";
					}
					else if (strSetting.Contains("$5"))
					{
						strSetting += " (Limit pins invert, boolean)";
					}
					else if (strSetting.Contains("$6"))
					{
						strSetting += " (Probe pin invert, boolean)";
					}
					else if (strSetting.Contains("$10="))
					{
						strSetting += " (Status report, mask)";
					}
					else if (strSetting.Contains("$11="))
					{
						strSetting += " (Junction deviation, mm)";
					}
					else if (strSetting.Contains("$12="))
					{
						strSetting += " (Arc tolerance, mm)";
					}
					else if (strSetting.Contains("$13="))
					{
						strSetting += " (Report inches, boolean)";
					}
					else if (strSetting.Contains("$20"))
					{
						strSetting += " (Soft limits, boolean)";
					}
					else if (strSetting.Contains("$21"))
					{
						strSetting += " (Hard limits, boolean)";
					}
					else if (strSetting.Contains("$22"))
					{
						strSetting += " (Homing cycle, boolean)";
					}
					else if (strSetting.Contains("$23"))
					{
						strSetting += " (Homing dir invert, mask)";
					}
					else if (strSetting.Contains("$24"))
					{
						strSetting += " (Homing feed, mm/min)";
					}
					else if (strSetting.Contains("$25"))
					{
						strSetting += " (Homing seek, mm/min)";
					}
					else if (strSetting.Contains("$26"))
					{
						strSetting += " (Homing debounce, milliseconds)";
					}
					else if (strSetting.Contains("$27"))
					{
						strSetting += " (Homing pull-off, mm)";
					}
					else if (strSetting.Contains("$30"))
					{
						strSetting += " (Max spindle speed, RPM)";
					}
					else if (strSetting.Contains("$31"))
					{
						strSetting += " (Min spindle speed, RPM)";
					}
					else if (strSetting.Contains("$32"))
					{
						strSetting += " (Laser mode, boolean)";
					}
					else if (strSetting.Contains("$100"))
					{
						strSetting += " (X steps/mm)";
					}
					else if (strSetting.Contains("$101"))
					{
						strSetting += " (Y steps/mm)";
					}
					else if (strSetting.Contains("$102"))
					{
						strSetting += " (Z steps/mm)";
					}
					else if (strSetting.Contains("$110"))
					{
						strSetting += " (X Max rate, mm/min)";
					}
					else if (strSetting.Contains("$111"))
					{
						strSetting += " (Y Max rate, mm/min)";
					}
					else if (strSetting.Contains("$112"))
					{
						strSetting += " (Z Max rate, mm/min)";
					}
					else if (strSetting.Contains("$120"))
					{
						strSetting += " (X Acceleration, mm/sec^2)";
					}
					else if (strSetting.Contains("$121"))
					{
						strSetting += " (Y Acceleration, mm/sec^2)";
					}
					else if (strSetting.Contains("$122"))
					{
						strSetting += " (Z Acceleration, mm/sec^2)";
					}
					else if (strSetting.Contains("$130"))
					{
						strSetting += " (X Max travel, mm)";
					}
					else if (strSetting.Contains("$131"))
					{
						strSetting += " (Y Max travel, mm)";
					}
					else if (strSetting.Contains("$132"))
					{
						strSetting += " (Z Max travel, mm)";
					}
					// Added after the if-chain so every line, described or not, ends on its own
					// row.
					strSetting += "\r\n";
					strbldSettings.Append(strSetting);
				}
				mstrGRBLSettingsWithDesc = strbldSettings.ToString();
			}
		}

		/// <summary>
		/// Returns 1 when the text contains "G00", "G01", "G02" or "G03" anywhere, and 0 otherwise
		/// or for null. For example "N10 G01 X5" gives 1 and "G17 G90" gives 0; it is a plain
		/// substring search, so a match anywhere in the line counts.
		/// </summary>
		private int IsAG00ToG03(string str)
		{
			int intResult = 0;
			if (str == null)
			{
				intResult = 0;
			}
			else
			{
				checked
				{
					int intLastGNumber = 3;
					for (int i = 0; i <= intLastGNumber; i++)
					{
						if (str.IndexOf("G0" + i.ToString(), 0) > -1)
						{
							intResult = 1;
							break;
						}
					}
				}
			}
			return intResult;
		}

		/// <summary>
		/// For license levels other than "4" and "7", and only while mintApprovedSampleFile is
		/// non-zero, a run is capped. Once the G-code index reaches 30 or the M-code index reaches
		/// 15, it shows a message, clears the run flags, restarts the one-second timer and returns
		/// false; otherwise it returns true.
		/// </summary>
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
				// ProgressBar.Value throws when set above Maximum, so the index is copied only
				// while it is below it.
				if (mintGCodeRunLineIndex < progressBarRunGCode.Maximum)
				{
					progressBarRunGCode.Value = mintGCodeRunLineIndex;
				}
				if (mintGCodeRunLineIndex <= lstGCode.Items.Count - 1)
				{
					lstGCode.SelectedIndex = mintGCodeRunLineIndex;
				}
				// The line label changes only on every tenth index and shows a one-based number,
				// e.g. index 40 shows "GCode: 41 / 500".
				if (mintGCodeRunLineIndex % 10 == 0)
				{
					lblGCodeLineIndexAndCount.Text = "GCode: " + (mintGCodeRunLineIndex + 1).ToString() + " / " + lstGCode.Items.Count.ToString();
				}
				// The estimate starts after the third line is selected and is redone only when
				// more than five seconds have passed since dtmBeg3, which is reset each time it
				// runs.
				if (lstGCode.SelectedIndex > 1)
				{
					dtmEnd2 = DateTime.Now;
					dtmEnd3 = DateTime.Now;
					TimeSpan tspElapsed = dtmEnd2 - dtmBeg2;
					TimeSpan tspSinceLastUpdate = dtmEnd3 - dtmBeg3;
					if (tspSinceLastUpdate.Seconds > 5)
					{
						dtmBeg3 = DateTime.Now;
						if (tspElapsed.Seconds > 1)
						{
							lblJobDuration.Text = tspElapsed.ToString("hh\\:mm\\:ss");
							lblDate.Text = DateTime.Now.ToString("MM-dd");
							lblTime.Text = DateTime.Now.ToString("hh:mm");
							lblAMPM.Text = DateTime.Now.ToString("tt");
						}
						// Estimated total = elapsed time × total lines ÷ lines done. With 1000
						// lines, SelectedIndex 249 and 10 minutes elapsed, the ratio is 4, the
						// estimate is 40 minutes and the end time is dtmBeg2 plus 40 minutes. This
						// estimate overwrites the elapsed time just written to lblJobDuration.
						double dblLineCountRatio = (double)lstGCode.Items.Count / (double)(lstGCode.SelectedIndex + 1);
						TimeSpan tspEstimatedTotal = TimeSpan.FromMinutes(tspElapsed.TotalMinutes * dblLineCountRatio);
						DateTime dtmEstimatedEnd = dtmBeg2.Add(tspEstimatedTotal);
						lblJobDuration.Text = tspEstimatedTotal.ToString("hh\\:mm\\:ss");
						lblEndTimeDesc.Text = "Est End Time";
						lblEndTime.Text = dtmEstimatedEnd.ToString("hh\\:mm\\:ss");
					}
				}
				// Keeps the selection about seven rows above the bottom. A 300 px list with
				// ItemHeight 15 shows 20 rows; once SelectedIndex passes 13, TopIndex becomes
				// SelectedIndex − 13, so index 20 scrolls the top to row 7.
				int intListHeight = lstGCode.Height;
				checked
				{
					int intVisibleLines = intListHeight / lstGCode.ItemHeight;
					if (lstGCode.SelectedIndex > intVisibleLines - 7)
					{
						lstGCode.TopIndex = lstGCode.SelectedIndex - (intVisibleLines - 7);
					}
				}
			}
		}

		/// <summary>
		/// Ends a run: clears the pause, cancel and running flags and both command queues (their
		/// indices go back to -1), sets mintStopped, restarts tmrTimeSecond and stops tmrJobTime.
		/// The G-code index is stepped back by one before clamping, so callers that need to land on
		/// a given line add to it afterwards (the tool-change path adds 1, the stop-message path
		/// adds 2).
		/// </summary>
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
					// The label uses the decremented index before clamping, e.g. stopping at index
					// 0 leaves -1 and the label reads "GCode: 0 / n".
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
					// In M-code mode only the upper bound is enforced and the M-code index is not
					// decremented. Assigning it to SelectedIndex re-selects the current M-code
					// line, and -1 clears the selection.
					lblGCodeLineIndexAndCount.Text = "MCode: " + (mintMCodeRunLineIndex + 1).ToString() + " / " + lstMCode.Items.Count.ToString();
					if (mintMCodeRunLineIndex > lstMCode.Items.Count - 1)
					{
						mintMCodeRunLineIndex = lstMCode.Items.Count - 1;
					}
					lstMCode.SelectedIndex = mintMCodeRunLineIndex;
				}
			}
		}

		/// <summary>
		/// Scans lstGCode starting at intGCodeRunLineIndex itself, because the index is decremented
		/// first and incremented at the top of each pass. It returns the first G00 to G03 line,
		/// trimmed and with its trailing comment cut, whose X or Y differs from (dblLastX,
		/// dblLastY). On success intSuccess is 1 and intLastIndexRead holds that line's index. At
		/// the end of the list or when mintCancel is 1 it returns "" with intSuccess 0 and leaves
		/// intLastIndexRead as it was; mintGCodeRunLineIndex is never changed.
		/// </summary>
		private string GetNextLineOfGCodeG00ToG03Only(int intGCodeRunLineIndex, ref int intSuccess, ref int intLastIndexRead, double dblLastX, double dblLastY)
		{
			int intLineIndex = checked(intGCodeRunLineIndex - 1);
			string strLine;
			while (true)
			{
				strLine = "";
				checked
				{
					intLineIndex++;
					if (intLineIndex > lstGCode.Items.Count - 1 || mintCancel == 1)
					{
						intSuccess = 0;
						return strLine;
					}
					strLine = lstGCode.Items[intLineIndex].ToString();
					strLine = strLine.Trim();
					// Blank lines already fail this test, so the blank and "//" checks below
					// matter only for lines that mention G00 to G03.
					if (IsAG00ToG03(strLine) == 0)
					{
						continue;
					}
					if (strLine == "" | strLine == "\r")
					{
						continue;
					}
					if (strLine.Length >= 2 && strLine.Substring(0, 2) == "//")
					{
						continue;
					}
					int intCommentIndex = -1;
					// A line starting with mstrCommentChar is skipped; otherwise everything from
					// its first occurrence on is dropped, e.g. "G01 X5 ;edge" becomes "G01 X5"
					// when ';' is the comment char.
					intCommentIndex = strLine.IndexOf(mstrCommentChar, 0);
					if (intCommentIndex == 0)
					{
						continue;
					}
					if (intCommentIndex > 0)
					{
						strLine = strLine.Substring(0, intCommentIndex);
						strLine = strLine.Trim();
					}
					// Lines whose parsed X and Y both equal the given point are skipped, so a
					// returned line always moves in XY relative to it and gives a non-zero segment
					// to measure an angle against.
					GetXYZFromGCode(strLine, out var dblPointX, out var dblPointY, out var _);
					if (dblPointX != dblLastX || dblPointY != dblLastY)
					{
						break;
					}
				}
			}
			intSuccess = 1;
			intLastIndexRead = intLineIndex;
			return strLine;
		}

		/// <summary>
		/// Advances the shared index (mintGCodeRunLineIndex, or mintMCodeRunLineIndex when
		/// mintUseMCode is non-zero) until it finds a line to send, and returns it trimmed with any
		/// trailing comment removed. intReturn is set to 1 when the list is exhausted or cancelled.
		/// An empty string is also returned for a tool change and for a custom command that stops
		/// the run.
		/// </summary>
		private string GetNextLineOfGCodeOrMCode(ref int intReturn)
		{
			string strLine = "";
			int intGoToNextLine;
			while (true)
			{
				strLine = "";
				checked
				{
					if (mintUseMCode == 0)
					{
						mintGCodeRunLineIndex++;
						// On reaching the end or a cancel outside batch mode, the run is stopped
						// and reset; in batch mode only mintRunNextBatchPart is set. intReturn is
						// 1 either way.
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
							return strLine;
						}
						// Reached only if the index was -2 before the increment; it clamps to the
						// first line.
						if (mintGCodeRunLineIndex == -1)
						{
							mintGCodeRunLineIndex = 0;
						}
						strLine = lstGCode.Items[mintGCodeRunLineIndex].ToString();
						// With mintFirmware 1 in batch mode, a final line containing "G01 E-" is
						// replaced by "G90" and the next batch part is flagged, so that last line
						// is not sent as written.
						if (mintFirmware == 1 && mintBatchMode == 1 && strLine.Contains("G01 E-") && mintGCodeRunLineIndex == lstGCode.Items.Count - 1)
						{
							strLine = "G90";
							mintRunNextBatchPart = 1;
						}
						strLine = strLine.Trim();
						if (strLine == "" || strLine == "\r" || (strLine.Length >= 2 && strLine.Substring(0, 2) == "//"))
						{
							continue;
						}
						intGoToNextLine = 0;
						// A line starting with T and a digit, such as "T2", stops the run.
						// StopRunningGCodeAndResetVars steps the index back one and the ++ here
						// restores it to the T line, so the next call's increment resumes on the
						// line after it. intReturn keeps whatever value the caller passed in.
						if (strLine.Substring(0, 1) == "T" && IsNumeric(strLine.Substring(1, 1)))
						{
							MessageBox.Show("Change Tool");
							StopRunningGCodeAndResetVars();
							mintGCodeRunLineIndex++;
							lstGCode.SelectedIndex = lstGCode.SelectedIndex + 1;
							intGoToNextLine = 0;
							return "";
						}
						// Only the exact lines "M6" and "M06" reach this test; their second
						// character is "6" or "0".
						if (strLine == "M6" || strLine == "M06")
						{
							if (IsNumeric(strLine.Substring(1, 1)))
							{
								MessageBox.Show("Change Tool");
								StopRunningGCodeAndResetVars();
								mintGCodeRunLineIndex++;
								lstGCode.SelectedIndex = lstGCode.SelectedIndex + 1;
								intGoToNextLine = 0;
								return "";
							}
						}
						intReturn = 0;
						// intReturn is reset to 0 before custom commands run. A command that stops
						// the run leaves mintStopped at 1, and this call then returns "".
						ProcessCustomCommands(ref strLine, ref intGoToNextLine, ref intReturn);
						if (mintStopped == 1)
						{
							return "";
						}
						// Lines consumed as commands (Pause, MessageBox, Audio, ProcessStart) are
						// not sent; the loop moves on to the following line.
						if (intGoToNextLine == 1)
						{
							continue;
						}
						int intCommentIndex = -1;
						intCommentIndex = strLine.IndexOf(mstrCommentChar, 0);
						if (intCommentIndex == 0)
						{
							continue;
						}
						if (intCommentIndex > 0)
						{
							strLine = strLine.Substring(0, intCommentIndex);
							strLine = strLine.Trim();
						}
						// Leaves the loop with a G-code line; the M-code block below runs only
						// when mintUseMCode is non-zero.
						break;
					}
					// M-code lines get the same blank, "//" and comment handling, but they skip
					// the tool-change and custom-command checks, and the list selection follows
					// every line read.
					mintMCodeRunLineIndex++;
					if (mintMCodeRunLineIndex > lstMCode.Items.Count - 1 || mintCancel == 1)
					{
						StopRunningGCodeAndResetVars();
						intReturn = 1;
						return strLine;
					}
					lstMCode.SelectedIndex = mintMCodeRunLineIndex;
					strLine = lstMCode.Items[mintMCodeRunLineIndex].ToString();
					strLine = strLine.Trim();
					if (strLine == "" || strLine == "\r" || (strLine.Length >= 2 && strLine.Substring(0, 2) == "//"))
					{
						continue;
					}
					int intMCodeCommentIndex = -1;
					intMCodeCommentIndex = strLine.IndexOf(mstrCommentChar, 0);
					// A line that starts with the comment char matches neither branch, so the loop
					// moves on to the next M-code line.
					if (intMCodeCommentIndex != 0)
					{
						if (intMCodeCommentIndex > 0)
						{
							strLine = strLine.Substring(0, intMCodeCommentIndex);
							strLine = strLine.Trim();
						}
						break;
					}
				}
			}
			return strLine;
		}

		/// <summary>
		/// Interprets runner commands written as program lines. The tests are independent ifs, so
		/// one line can trigger more than one. intGoToNextLine is set to 1 when the line was
		/// consumed, so the caller skips sending it, while "(MessageBoxAndStop " instead stops the
		/// run and returns. The Pause and ProcessStart commands block the calling thread until the
		/// sleep ends or the started program exits.
		/// </summary>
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
				// The text after "Pause " (six characters) must be a whole number of milliseconds:
				// "Pause 250" sleeps 250 ms, and Convert.ToInt32 throws FormatException for any
				// other text.
				int intPauseMilliseconds = Convert.ToInt32(strLine.Substring(6, strLine.Length - 6));
				txtControllerState.Text = "Pausing for " + intPauseMilliseconds.ToString() + " milliseconds";
				Thread.Sleep(intPauseMilliseconds);
				intGoToNextLine = 1;
			}
			if (strLine.Contains("(MessageBoxAndStop "))
			{
				// 19 is the length of "(MessageBoxAndStop ", so the message is read from that
				// offset, which requires the tag to start the line even though Contains matches
				// anywhere.
				string strStopMessage = strLine.Substring(19, strLine.Length - 19);
				int intStopMessageLastIndex = checked(strStopMessage.Length - 1);
				strStopMessage = strStopMessage.Substring(0, intStopMessageLastIndex + 1);
				MessageBox.Show(strStopMessage);
				StopRunningGCodeAndResetVars();
				checked
				{
					// Combined with the stop's -1, index i becomes i+1, so the next read, which
					// increments first, resumes at i+2. mintStopped is 1 after the stop, so the
					// caller returns "".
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
					// 12 is the length of "(MessageBox ". The run goes on once the dialog is
					// closed and the 500 ms wait is over.
					string strMessage = strLine.Substring(12, strLine.Length - 12);
					int intMessageLastIndex = strMessage.Length - 1;
					strMessage = strMessage.Substring(0, intMessageLastIndex + 1);
					intGoToNextLine = 1;
					MessageBox.Show(strMessage);
				}
				wait(500);
			}
			if (strLine.IndexOf("Audio ", 0) > -1)
			{
				// The text after "Audio " is the media file name. An empty name leaves
				// intGoToNextLine unchanged, so the line continues through the caller's comment
				// handling.
				string strMediaFile = strLine.Substring(6, strLine.Length - 6);
				if (strMediaFile != "")
				{
					PlayMediaFile(strMediaFile);
					intGoToNextLine = 1;
				}
			}
			if (strLine.IndexOf("ProcessStart ", 0) > -1)
			{
				string strShellCommand = strLine.Substring(13, strLine.Length - 13);
				if (strShellCommand != "")
				{
					// The first word (or a quoted path) is the program, and the rest goes to it as its
					// arguments, with no command shell between.
					string strProgram = strShellCommand;
					string strArguments = "";
					// With a leading quote, the program ends after the closing quote: "\"my
					// tool.exe\" -q" gives program my tool.exe and arguments -q. Otherwise it ends
					// at the first space, so "notepad log.txt" gives notepad and log.txt. With no
					// space, or an unclosed quote (IndexOf -1 plus 1 is 0), the whole text is the
					// program.
					int intArgumentsIndex = strShellCommand.StartsWith("\"") ? strShellCommand.IndexOf("\"", 1) + 1 : strShellCommand.IndexOf(" ", 0);
					if (intArgumentsIndex > 0)
					{
						strProgram = strShellCommand.Substring(0, intArgumentsIndex).Trim('"');
						strArguments = strShellCommand.Substring(intArgumentsIndex).Trim();
					}
					ProcessStartInfo processStartInfo = new ProcessStartInfo(strProgram, strArguments);
					processStartInfo.UseShellExecute = false;
					processStartInfo.CreateNoWindow = true;
					Process process = new Process
					{
						StartInfo = processStartInfo
					};
					process.Start();
					// WaitForExit blocks until the program ends, so the next line is not read
					// until then.
					process.WaitForExit();
					intGoToNextLine = 1;
				}
			}
		}

		/// <summary>
		/// Parses the number after the first "F" up to a "/", a space or the end of the line (the
		/// end is used only when fewer than 12 characters remain). Without an F, the previous
		/// mdblCurrentFeedRateInGCode carries over. It then shows the rounded rate, sets
		/// mintAdjustedFeedRate to round(rate × mdblFeedRateAdjustmentRate) and rewrites strCommand
		/// to carry the adjusted rate.
		/// </summary>
		private void UpdateFeedRateInGUI(ref string strCommand)
		{
			int intFIndex = strCommand.IndexOf("F", 0);
			checked
			{
				if (intFIndex > -1)
				{
					int intFeedStart = checked(intFIndex + 1);
					int intSlashIndex = strCommand.IndexOf("/", intFeedStart);
					int intSpaceIndex = strCommand.IndexOf(" ", intFeedStart);
					if (intSlashIndex > -1)
					{
						// Example: in "G01 X10 F1500 Y2" the F is at 8 and the space at 13, so
						// "1500" is read.
						mdblCurrentFeedRateInGCode = Convert.ToDouble(strCommand.Substring(intFeedStart, intSlashIndex - intFeedStart));
					}
					else if (intSpaceIndex > -1)
					{
						mdblCurrentFeedRateInGCode = Convert.ToDouble(strCommand.Substring(intFeedStart, intSpaceIndex - intFeedStart));
					}
					else
					{
						intSlashIndex = strCommand.Length;
						if (intSlashIndex - intFeedStart < 12)
						{
							mdblCurrentFeedRateInGCode = Convert.ToDouble(strCommand.Substring(intFeedStart, intSlashIndex - intFeedStart));
						}
					}
				}
				mdblCurrentFeedRateInGCode = Math.Round(mdblCurrentFeedRateInGCode, 0);
				txtCurrentFeedRateInGCode.Text = mdblCurrentFeedRateInGCode.ToString();
				txtCurrentFeedRateInGCode.Refresh();
				// For example, 1500 × 0.8 gives 1200; the angle methods later scale this value.
				mintAdjustedFeedRate = Convert.ToInt32(Math.Round(mdblCurrentFeedRateInGCode * mdblFeedRateAdjustmentRate));
				txtAdjustedFeedRate.Text = mintAdjustedFeedRate.ToString();
				txtAdjustedFeedRate.Refresh();
				int intFIndexInCommand = strCommand.IndexOf("F", 0);
				if (intFIndexInCommand == -1)
				{
					// An XY move with no F word has G00 turned into G01 and " F1200" appended, so
					// even rapids run at the adjusted rate; lines without " X" or " Y" are left
					// alone.
					if (strCommand.Contains(" X") || strCommand.Contains(" Y"))
					{
						strCommand = strCommand.Replace("G00", "G01");
						strCommand = strCommand + " F" + mintAdjustedFeedRate.ToString();
					}
				}
				else if (strCommand.Contains(" X") || strCommand.Contains(" Y"))
				{
					int intSpaceAfterF = strCommand.IndexOf(" ", intFIndexInCommand);
					// Replaces from just after the F up to the next space, so "G01 X10 F1500 Y2"
					// becomes "G01 X10 F1200 Y2"; when the F word is last, nothing follows the new
					// number.
					strCommand = strCommand.Substring(0, intFIndexInCommand + 1) + mintAdjustedFeedRate.ToString() + ((intSpaceAfterF > -1) ? strCommand.Substring(intSpaceAfterF) : "");
				}
			}
		}

		/// <summary>
		/// Returns the XY distance from (mdblLastX1, mdblLastY1) to the line's point and moves the
		/// stored point there, so calls must follow line order. A coordinate of exactly 0 is
		/// replaced by the stored one when the other axis is non-zero: from (10,5), "G01 Y20" gives
		/// (10,20) and a distance of 15. If both are 0, the distance is 0 and the stored point is
		/// unchanged.
		/// </summary>
		private double GetDistanceToCurrentPoint(ref string strLine)
		{
			double dblPointX = 0.0;
			double dblPointY = 0.0;
			double dblPointZ = 0.0;
			GetXYZFromGCode(strLine, out dblPointX, out dblPointY, out dblPointZ);
			double dblDistance = 0.0;
			if (dblPointX != 0.0 || dblPointY != 0.0)
			{
				if (dblPointX == 0.0 && dblPointY != 0.0)
				{
					dblPointX = mdblLastX1;
				}
				if (dblPointY == 0.0 && dblPointX != 0.0)
				{
					dblPointY = mdblLastY1;
				}
				dblDistance = Math.Round(GetDistance(mdblLastX1, mdblLastY1, dblPointX, dblPointY), 3);
				dblDistance = ((mintUseInches != 0) ? Math.Round(dblDistance, 4) : Math.Round(dblDistance, 3));
				mdblLastX1 = dblPointX;
				mdblLastY1 = dblPointY;
			}
			return dblDistance;
		}

		/// <summary>
		/// Looks ahead from intStartingIndex until the XY path length reaches dblLookAheadDistance,
		/// records the sharpest corner found and maps it to a fraction of mintAdjustedFeedRate.
		/// Both outputs receive the same rounded rate, which is also stored in mdblLastFeedRate.
		/// </summary>
		private void GetMaxAngleWithinADistance(int intStartingIndex, double dblLookAheadDistance, string strPreviousLine, out double dblMaxAngleDegrees, out double dblAdjustedFeedRateForAngle, out double dblAdjustedFeedRateForAngleForDisplay)
		{
			double dblPointX = 0.0;
			double dblPointY = 0.0;
			double dblNextX = 0.0;
			double dblNextY = 0.0;
			double dblPointZ = 0.0;
			double dblSegmentDistance = 0.0;
			int intSuccess = 0;
			dblAdjustedFeedRateForAngle = 0.0;
			string strLine = "";
			string strNextLine = "";
			double dblAngleRadians = 0.0;
			double dblAngleDegrees = 0.0;
			checked
			{
				int intLastIndexRead = -1;
				double dblTotalDistance = 0.0;
				dblMaxAngleDegrees = 0.0;
				dblAdjustedFeedRateForAngleForDisplay = 1.0;
				int intNextIndex = intStartingIndex;
				// Each pass reads a point P after the previous line and the next point N after P,
				// adds both segment lengths and measures the turn at P. The next pass uses P as
				// the previous point and reads from after N. Because this is a do-while, one pass
				// runs even when the look-ahead distance is 0.
				do
				{
					GetXYZFromGCode(strPreviousLine, out var dblPrevX, out var dblPrevY, out var _);
					strLine = GetNextLineOfGCodeG00ToG03Only(intNextIndex, ref intSuccess, ref intLastIndexRead, dblPrevX, dblPrevY);
					if (intSuccess != 1)
					{
						break;
					}
					GetXYZFromGCode(strLine, out dblPointX, out dblPointY, out dblPointZ);
					dblSegmentDistance = GetDistance(dblPrevX, dblPrevY, dblPointX, dblPointY);
					dblTotalDistance += dblSegmentDistance;
					intNextIndex = intLastIndexRead + 1;
					strNextLine = GetNextLineOfGCodeG00ToG03Only(intNextIndex, ref intSuccess, ref intLastIndexRead, dblPointX, dblPointY);
					if (intSuccess != 1)
					{
						// With no line after P, the corner is taken as 160°, which falls in the
						// slowest tier (×0.027).
						dblMaxAngleDegrees = 160.0;
						break;
					}
					GetXYZFromGCode(strNextLine, out dblNextX, out dblNextY, out dblPointZ);
					dblSegmentDistance = GetDistance(dblPointX, dblPointY, dblNextX, dblNextY);
					dblTotalDistance += dblSegmentDistance;
					dblAngleRadians = GetAngleBetween2Lines(dblPrevX, dblPrevY, dblPointX, dblPointY, dblPointX, dblPointY, dblNextX, dblNextY);
					// Folds the angle into 0 to 180: −30° becomes 330°, then 360 − 330 = 30°.
					if (dblAngleRadians < 0.0)
					{
						dblAngleDegrees = RadianToDegree(dblAngleRadians) + 360.0;
					}
					else
					{
						dblAngleDegrees = RadianToDegree(dblAngleRadians);
					}
					double dblAbsAngleDegrees = Math.Abs(dblAngleDegrees);
					if (dblAbsAngleDegrees > 180.0)
					{
						dblAbsAngleDegrees = 360.0 - dblAbsAngleDegrees;
					}
					dblAbsAngleDegrees = Math.Round(dblAbsAngleDegrees, 6);
					// Only the largest corner counts, and it is kept to one decimal.
					if (dblAbsAngleDegrees > dblMaxAngleDegrees)
					{
						dblMaxAngleDegrees = Math.Round(dblAbsAngleDegrees, 1);
					}
					intNextIndex = intLastIndexRead + 1;
					strPreviousLine = strLine;
				}
				while (!(dblTotalDistance >= dblLookAheadDistance));
				// A maximum of 12° falls under 15 and gives 0.55, so 1200 becomes 660. If no
				// corner was measured, for example when the first read fails, the maximum stays 0
				// and gives ×0.95.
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
				// In mm mode the rate is rounded to whole units; in inch mode it keeps three
				// decimals.
				dblAdjustedFeedRateForAngle = ((mintUseInches != 0) ? Math.Round(dblAdjustedFeedRateForAngle, 3) : Math.Round(dblAdjustedFeedRateForAngle, 0));
				dblAdjustedFeedRateForAngleForDisplay = ((mintUseInches != 0) ? Math.Round(dblAdjustedFeedRateForAngle, 3) : Math.Round(dblAdjustedFeedRateForAngle, 0));
				mdblLastFeedRate = dblAdjustedFeedRateForAngle;
			}
		}

		/// <summary>
		/// Measures the single corner at strLine, between the segment from strPreviousLine and the
		/// segment to strNextLine. The angle is returned in dblAngleOfNextLine to one decimal, and
		/// the feed rate comes from a gentler table than the look-ahead version's. The rate is
		/// rounded by unit mode and stored in mdblLastFeedRate.
		/// </summary>
		private void GetAngleOfNextLine(ref string strPreviousLine, ref string strLine, ref string strNextLine, ref double dblAngleOfNextLine, ref double dblAdjustedFeedRateForAngle)
		{
			double dblPointX = 0.0;
			double dblPointY = 0.0;
			double dblNextX = 0.0;
			double dblNextY = 0.0;
			double dblPointZ = 0.0;
			dblAdjustedFeedRateForAngle = 0.0;
			double dblPrevX = 0.0;
			double dblPrevY = 0.0;
			double dblPrevZ = 0.0;
			checked
			{
				GetXYZFromGCode(strPreviousLine, out dblPrevX, out dblPrevY, out dblPrevZ);
				GetXYZFromGCode(strLine, out dblPointX, out dblPointY, out dblPointZ);
				GetXYZFromGCode(strNextLine, out dblNextX, out dblNextY, out dblPointZ);
				double dblAngleRadians = GetAngleBetween2Lines(dblPrevX, dblPrevY, dblPointX, dblPointY, dblPointX, dblPointY, dblNextX, dblNextY);
				double dblAngleDegrees;
				if (dblAngleRadians < 0.0)
				{
					dblAngleDegrees = RadianToDegree(dblAngleRadians) + 360.0;
				}
				else
				{
					dblAngleDegrees = RadianToDegree(dblAngleRadians);
				}
				double dblAbsAngleDegrees = Math.Abs(dblAngleDegrees);
				if (dblAbsAngleDegrees > 180.0)
				{
					dblAbsAngleDegrees = 360.0 - dblAbsAngleDegrees;
				}
				dblAngleOfNextLine = Math.Round(dblAbsAngleDegrees, 1);
				// The tiers compare the unrounded angle, so 0.96° is reported as 1.0 yet still
				// gets ×0.975. An angle of 50° gives ×0.22, so 1000 becomes 220.
				if (dblAbsAngleDegrees < 1.0)
				{
					dblAdjustedFeedRateForAngle = (double)mintAdjustedFeedRate * 0.975;
				}
				else if (dblAbsAngleDegrees < 2.0)
				{
					dblAdjustedFeedRateForAngle = (double)mintAdjustedFeedRate * 0.95;
				}
				else if (dblAbsAngleDegrees < 3.0)
				{
					dblAdjustedFeedRateForAngle = (double)mintAdjustedFeedRate * 0.925;
				}
				else if (dblAbsAngleDegrees < 5.0)
				{
					dblAdjustedFeedRateForAngle = (double)mintAdjustedFeedRate * 0.9;
				}
				else if (dblAbsAngleDegrees < 7.0)
				{
					dblAdjustedFeedRateForAngle = (double)mintAdjustedFeedRate * 0.875;
				}
				else if (dblAbsAngleDegrees < 10.0)
				{
					dblAdjustedFeedRateForAngle = (double)mintAdjustedFeedRate * 0.8;
				}
				else if (dblAbsAngleDegrees < 15.0)
				{
					dblAdjustedFeedRateForAngle = (double)mintAdjustedFeedRate * 0.7;
				}
				else if (dblAbsAngleDegrees < 20.0)
				{
					dblAdjustedFeedRateForAngle = (double)mintAdjustedFeedRate * 0.6;
				}
				else if (dblAbsAngleDegrees < 30.0)
				{
					dblAdjustedFeedRateForAngle = (double)mintAdjustedFeedRate * 0.45;
				}
				else if (dblAbsAngleDegrees < 45.0)
				{
					dblAdjustedFeedRateForAngle = (double)mintAdjustedFeedRate * 0.32;
				}
				else if (dblAbsAngleDegrees < 60.0)
				{
					dblAdjustedFeedRateForAngle = (double)mintAdjustedFeedRate * 0.22;
				}
				else if (dblAbsAngleDegrees < 75.0)
				{
					dblAdjustedFeedRateForAngle = (double)mintAdjustedFeedRate * 0.15;
				}
				else if (dblAbsAngleDegrees < 90.0)
				{
					dblAdjustedFeedRateForAngle = (double)mintAdjustedFeedRate * 0.08;
				}
				else if (dblAbsAngleDegrees < 110.0)
				{
					dblAdjustedFeedRateForAngle = (double)mintAdjustedFeedRate * 0.04;
				}
				else if (dblAbsAngleDegrees < 135.0)
				{
					dblAdjustedFeedRateForAngle = (double)mintAdjustedFeedRate * 0.032;
				}
				else if (dblAbsAngleDegrees >= 135.0)
				{
					dblAdjustedFeedRateForAngle = (double)mintAdjustedFeedRate * 0.027;
				}
				dblAdjustedFeedRateForAngle = ((mintUseInches != 0) ? Math.Round(dblAdjustedFeedRateForAngle, 3) : Math.Round(dblAdjustedFeedRateForAngle, 0));
				mdblLastFeedRate = dblAdjustedFeedRateForAngle;
			}
		}

		/// <summary>
		/// The ratio is the larger axis change over the smaller, so it is never below 1 and equals
		/// 1 at 45°. Below 1.5 gives 0.6, below 3 gives 0.7 and below 5 gives 0.8. A ratio of 5 or
		/// more, or a move along one axis (either change 0), keeps 1.0. For example dx 10 and dy 4
		/// give 2.5 and 0.7.
		/// </summary>
		private double GetDiagonalFeedRateMultiplyer(ref string strPreviousLine, ref string strLine)
		{
			GetXYZFromGCode(strPreviousLine, out var dblPrevX, out var dblPrevY, out var _);
			GetXYZFromGCode(strLine, out var dblPointX, out var dblPointY, out var _);
			double dblMultiplier = 1.0;
			double dblSlopeRatio = 0.0;
			if (dblPointY - dblPrevY != 0.0 && dblPointX - dblPrevX != 0.0)
			{
				dblSlopeRatio = ((!(Math.Abs(dblPointY - dblPrevY) > Math.Abs(dblPointX - dblPrevX))) ? Math.Abs((dblPointX - dblPrevX) / (dblPointY - dblPrevY)) : Math.Abs((dblPointY - dblPrevY) / Math.Abs(dblPointX - dblPrevX)));
				if (dblSlopeRatio < 6.0)
				{
					if (dblSlopeRatio < 1.5)
					{
						dblMultiplier = 0.6;
					}
					else if (dblSlopeRatio < 3.0)
					{
						dblMultiplier = 0.7;
					}
					else if (dblSlopeRatio < 5.0)
					{
						dblMultiplier = 0.8;
					}
				}
			}
			return dblMultiplier;
		}

		/// <summary>
		/// Longer moves get smaller multipliers. The thresholds are checked from mdblLengthOf170mm
		/// downward with a strict &gt;, so the first one exceeded decides: a distance above
		/// mdblLengthOf30mm but not above mdblLengthOf40mm gives 0.8, and one not above
		/// mdblLengthOf10mm keeps 1.0. The chain relies on these fields decreasing in size.
		/// </summary>
		private double GetDistanceFeedRateMultiplyer(ref double dblDistanceToCurrentPoint)
		{
			double dblMultiplier = 1.0;
			if (dblDistanceToCurrentPoint > mdblLengthOf170mm)
			{
				dblMultiplier = 0.4;
			}
			else if (dblDistanceToCurrentPoint > mdblLengthOf145mm)
			{
				dblMultiplier = 0.45;
			}
			else if (dblDistanceToCurrentPoint > mdblLengthOf120mm)
			{
				dblMultiplier = 0.5;
			}
			else if (dblDistanceToCurrentPoint > mdblLengthOf100mm)
			{
				dblMultiplier = 0.6;
			}
			else if (dblDistanceToCurrentPoint > mdblLengthOf80mm)
			{
				dblMultiplier = 0.65;
			}
			else if (dblDistanceToCurrentPoint > mdblLengthOf60mm)
			{
				dblMultiplier = 0.7;
			}
			else if (dblDistanceToCurrentPoint > mdblLengthOf40mm)
			{
				dblMultiplier = 0.75;
			}
			else if (dblDistanceToCurrentPoint > mdblLengthOf30mm)
			{
				dblMultiplier = 0.8;
			}
			else if (dblDistanceToCurrentPoint > mdblLengthOf15mm)
			{
				dblMultiplier = 0.9;
			}
			else if (dblDistanceToCurrentPoint > mdblLengthOf10mm)
			{
				dblMultiplier = 0.95;
			}
			return dblMultiplier;
		}
	}
}
