using System;
using System.IO.Ports;
using System.Net.Sockets;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.Management;              


using Array = System.Array;
using AForge.Video;
using AForge.Video.DirectShow;
using AForge.Controls;
using AForge.Imaging;
using WMPLib;

namespace IxneRio
{
    public partial class frmMain : Form
    {
        private void GetErrorCodeDescriptionFromErrorNumber(string strErrorNumberIn, out string strErrorOut, out string strError2Out)
        {

            // One counter walks all three lists in turn. It is reset to 0 before each list, so
            // entry n of every list describes the same code.
            int i2Local = 0;

            // The three arrays are parallel and are rebuilt on every call. They hold up to 200
            // entries, and slots past the filled count stay null and are never read.
            string[] strErrorNumber = new string[200];
            string[] strShortDescription = new string[200];
            string[] strLongDescription = new string[200];

            // Both outputs start empty, so an unknown code comes back as two empty strings rather
            // than an exception. Callers can test for empty to detect an unlisted code.
            strErrorOut = "";
            strError2Out = "";

            strErrorNumber[i2Local] = "1";
            i2Local = i2Local + 1;
            strErrorNumber[i2Local] = "2";
            i2Local = i2Local + 1;
            strErrorNumber[i2Local] = "3";
            i2Local = i2Local + 1;
            strErrorNumber[i2Local] = "4";
            i2Local = i2Local + 1;
            strErrorNumber[i2Local] = "5";
            i2Local = i2Local + 1;
            strErrorNumber[i2Local] = "6";
            i2Local = i2Local + 1;
            strErrorNumber[i2Local] = "7";
            i2Local = i2Local + 1;
            strErrorNumber[i2Local] = "8";
            i2Local = i2Local + 1;
            strErrorNumber[i2Local] = "9";
            i2Local = i2Local + 1;
            strErrorNumber[i2Local] = "10";
            i2Local = i2Local + 1;
            strErrorNumber[i2Local] = "11";
            i2Local = i2Local + 1;
            strErrorNumber[i2Local] = "12";
            i2Local = i2Local + 1;
            strErrorNumber[i2Local] = "13";
            i2Local = i2Local + 1;
            strErrorNumber[i2Local] = "14";
            i2Local = i2Local + 1;
            strErrorNumber[i2Local] = "15";
            i2Local = i2Local + 1;
            strErrorNumber[i2Local] = "16";
            i2Local = i2Local + 1;
            strErrorNumber[i2Local] = "17";
            i2Local = i2Local + 1;
            // The numbering jumps from 17 to 20, so 18 and 19 have no entry and return empty text.
            // Every later entry keeps its place only because the descriptions below also skip
            // those numbers.
            strErrorNumber[i2Local] = "20";
            i2Local = i2Local + 1;
            strErrorNumber[i2Local] = "21";
            i2Local = i2Local + 1;
            strErrorNumber[i2Local] = "22";
            i2Local = i2Local + 1;
            strErrorNumber[i2Local] = "23";
            i2Local = i2Local + 1;
            strErrorNumber[i2Local] = "24";
            i2Local = i2Local + 1;
            strErrorNumber[i2Local] = "25";
            i2Local = i2Local + 1;
            strErrorNumber[i2Local] = "26";
            i2Local = i2Local + 1;
            strErrorNumber[i2Local] = "27";
            i2Local = i2Local + 1;
            strErrorNumber[i2Local] = "28";
            i2Local = i2Local + 1;
            strErrorNumber[i2Local] = "29";
            i2Local = i2Local + 1;
            strErrorNumber[i2Local] = "30";
            i2Local = i2Local + 1;
            strErrorNumber[i2Local] = "31";
            i2Local = i2Local + 1;
            strErrorNumber[i2Local] = "32";
            i2Local = i2Local + 1;
            strErrorNumber[i2Local] = "33";
            i2Local = i2Local + 1;
            strErrorNumber[i2Local] = "34";
            i2Local = i2Local + 1;
            strErrorNumber[i2Local] = "35";
            i2Local = i2Local + 1;
            strErrorNumber[i2Local] = "36";
            i2Local = i2Local + 1;
            strErrorNumber[i2Local] = "37";
            i2Local = i2Local + 1;
            strErrorNumber[i2Local] = "38";
            i2Local = i2Local + 1;

            // Descriptions must be listed in the same order as the codes above. Inserting or
            // removing one line here without the matching line in the other two lists shifts every
            // later code onto the wrong text.
            i2Local = 0;
            strShortDescription[i2Local] = "Expected command letter";
            i2Local = i2Local + 1;
            strShortDescription[i2Local] = "Bad number format";
            i2Local = i2Local + 1;
            strShortDescription[i2Local] = "Invalid statement";
            i2Local = i2Local + 1;
            strShortDescription[i2Local] = "Value < 0";
            i2Local = i2Local + 1;
            strShortDescription[i2Local] = "Setting disabled";
            i2Local = i2Local + 1;
            strShortDescription[i2Local] = "Value < 3 µsec";
            i2Local = i2Local + 1;
            strShortDescription[i2Local] = "EEPROM read fail. Using defaults";
            i2Local = i2Local + 1;
            strShortDescription[i2Local] = "Not idle";
            i2Local = i2Local + 1;
            strShortDescription[i2Local] = "G-code lock";
            i2Local = i2Local + 1;
            strShortDescription[i2Local] = "Homing not enabled";
            i2Local = i2Local + 1;
            strShortDescription[i2Local] = "Line overflow";
            i2Local = i2Local + 1;
            strShortDescription[i2Local] = "Step rate > 30kHz";
            i2Local = i2Local + 1;
            strShortDescription[i2Local] = "Check Door";
            i2Local = i2Local + 1;
            strShortDescription[i2Local] = "Line length exceeded";
            i2Local = i2Local + 1;
            strShortDescription[i2Local] = "Travel exceeded";
            i2Local = i2Local + 1;
            strShortDescription[i2Local] = "Invalid jog command";
            i2Local = i2Local + 1;
            strShortDescription[i2Local] = "Setting disabled";
            i2Local = i2Local + 1;
            strShortDescription[i2Local] = "Unsupported command";
            i2Local = i2Local + 1;
            strShortDescription[i2Local] = "Modal group violation";
            i2Local = i2Local + 1;
            strShortDescription[i2Local] = "Undefined feed rate";
            i2Local = i2Local + 1;
            // From here on the short title carries only the code number. The detail the operator
            // needs is in the long description at the same index.
            strShortDescription[i2Local] = "Invalid gcode ID:23";
            i2Local = i2Local + 1;
            strShortDescription[i2Local] = "Invalid gcode ID:24";
            i2Local = i2Local + 1;
            strShortDescription[i2Local] = "Invalid gcode ID:25";
            i2Local = i2Local + 1;
            strShortDescription[i2Local] = "Invalid gcode ID:26";
            i2Local = i2Local + 1;
            strShortDescription[i2Local] = "Invalid gcode ID:27";
            i2Local = i2Local + 1;
            strShortDescription[i2Local] = "Invalid gcode ID:28";
            i2Local = i2Local + 1;
            strShortDescription[i2Local] = "Invalid gcode ID:29";
            i2Local = i2Local + 1;
            strShortDescription[i2Local] = "Invalid gcode ID:30";
            i2Local = i2Local + 1;
            strShortDescription[i2Local] = "Invalid gcode ID:31";
            i2Local = i2Local + 1;
            strShortDescription[i2Local] = "Invalid gcode ID:32";
            i2Local = i2Local + 1;
            strShortDescription[i2Local] = "Invalid gcode ID:33";
            i2Local = i2Local + 1;
            strShortDescription[i2Local] = "Invalid gcode ID:34";
            i2Local = i2Local + 1;
            strShortDescription[i2Local] = "Invalid gcode ID:35";
            i2Local = i2Local + 1;
            strShortDescription[i2Local] = "Invalid gcode ID:36";
            i2Local = i2Local + 1;
            strShortDescription[i2Local] = "Invalid gcode ID:37";
            i2Local = i2Local + 1;
            strShortDescription[i2Local] = "Invalid gcode ID:38";
            i2Local = i2Local + 1;


            // This list sets the final counter value used as the search bound. A missing entry
            // here would silently drop the last code from lookup.
            i2Local = 0;
            strLongDescription[i2Local] = "G-code words consist of a letter and a value. Letter was not found.";
            i2Local = i2Local + 1;
            strLongDescription[i2Local] = "Missing the expected G-code word value or numeric value format is not valid.";
            i2Local = i2Local + 1;
            strLongDescription[i2Local] = "Grbl ‘$’ system command was not recognized or supported.";
            i2Local = i2Local + 1;
            strLongDescription[i2Local] = "Negative value received for an expected positive value.";
            i2Local = i2Local + 1;
            strLongDescription[i2Local] = "Homing cycle failure. Homing is not enabled via settings.";
            i2Local = i2Local + 1;
            strLongDescription[i2Local] = "Minimum step pulse time must be greater than 3µsec.";
            i2Local = i2Local + 1;
            strLongDescription[i2Local] = "An EEPROM read failed. Auto-restoring affected EEPROM to default values.";
            i2Local = i2Local + 1;
            strLongDescription[i2Local] = "Grbl ‘$’ command cannot be used unless Grbl is IDLE. Ensures smooth operation during a job.";
            i2Local = i2Local + 1;
            strLongDescription[i2Local] = "G-code commands are locked out during alarm or jog state.";
            i2Local = i2Local + 1;
            strLongDescription[i2Local] = "Soft limits cannot be enabled without homing also enabled.";
            i2Local = i2Local + 1;
            strLongDescription[i2Local] = "Max characters per line exceeded. Received command line was not executed.";
            i2Local = i2Local + 1;
            strLongDescription[i2Local] = "Grbl ‘$’ setting value cause the step rate to exceed the maximum supported.";
            i2Local = i2Local + 1;
            strLongDescription[i2Local] = "Safety door detected as opened and door state initiated.";
            i2Local = i2Local + 1;
            strLongDescription[i2Local] = "Build info or startup line exceeded EEPROM line length limit. Line not stored.";
            i2Local = i2Local + 1;
            strLongDescription[i2Local] = "Jog target exceeds machine travel. Jog command has been ignored.";
            i2Local = i2Local + 1;
            strLongDescription[i2Local] = "Jog command has no ‘=’ or contains prohibited g-code.";
            i2Local = i2Local + 1;
            strLongDescription[i2Local] = "Laser mode requires PWM output.";
            i2Local = i2Local + 1;
            strLongDescription[i2Local] = "Unsupported or invalid g-code command found in block.";
            i2Local = i2Local + 1;
            strLongDescription[i2Local] = "More than one g-code command from same modal group found in block.";
            i2Local = i2Local + 1;
            strLongDescription[i2Local] = "Feed rate has not yet been set or is undefined.";
            i2Local = i2Local + 1;
            strLongDescription[i2Local] = "G-code command in block requires an integer value.";
            i2Local = i2Local + 1;
            strLongDescription[i2Local] = "More than one g-code command that requires axis words found in block.";
            i2Local = i2Local + 1;
            strLongDescription[i2Local] = "Repeated g-code word found in block.";
            i2Local = i2Local + 1;
            strLongDescription[i2Local] = "No axis words found in block for g-code command or current modal state which requires them.";
            i2Local = i2Local + 1;
            strLongDescription[i2Local] = "Line number value is invalid.";
            i2Local = i2Local + 1;
            strLongDescription[i2Local] = "G-code command is missing a required value word.";
            i2Local = i2Local + 1;
            strLongDescription[i2Local] = "G59.x work coordinate systems are not supported.";
            i2Local = i2Local + 1;
            strLongDescription[i2Local] = "G53 only allowed with G0 and G1 motion modes.";
            i2Local = i2Local + 1;
            strLongDescription[i2Local] = "Axis words found in block when no command or current modal state uses them.";
            i2Local = i2Local + 1;
            strLongDescription[i2Local] = "G2 and G3 arcs require at least one in-plane axis word.";
            i2Local = i2Local + 1;
            strLongDescription[i2Local] = "Motion command target is invalid.";
            i2Local = i2Local + 1;
            strLongDescription[i2Local] = "Arc radius value is invalid.";
            i2Local = i2Local + 1;
            strLongDescription[i2Local] = "G2 and G3 arcs require at least one in-plane offset word.";
            i2Local = i2Local + 1;
            strLongDescription[i2Local] = "Unused value words found in block.";
            i2Local = i2Local + 1;
            strLongDescription[i2Local] = "G43.1 dynamic tool length offset is not assigned to configured tool length axis.";
            i2Local = i2Local + 1;
            strLongDescription[i2Local] = "Tool number greater than max supported value.";
            i2Local = i2Local + 1;

            // The loop bound is the count left by the long-description block, not the code block,
            // so all three lists must stay the same length. With 36 entries each, i2Match runs
            // from 0 to 35.
            for (int i2Match = 0; i2Match < i2Local; i2Match++)
            {
                // The match is exact string equality, so the caller must pass the bare number as
                // text. "1" matches, but "01", " 1" or "1\r" match nothing. A null input matches
                // nothing, because every slot inside the loop bound is filled.
                if (strErrorNumber[i2Match] == strErrorNumberIn)
                {
                    // The short text is meant as a title, and the long text as the explanation
                    // shown beside it.
                    strErrorOut = strShortDescription[i2Match];
                    strError2Out = strLongDescription[i2Match];
                    // Each code appears once, so returning on the first match loses nothing.
                    return;
                }

            }

        }

        private void GetAlarmCodeDescriptionFromAlarmCode(string strAlarmCodeIn, out string strAlarmOut, out string strAlarm2Out)
        {

            int i2Local = 0;

            string[] strAlarmCode = new string[200];
            string[] strShortDescription = new string[200];
            string[] strLongDescription = new string[200];

            // An unlisted alarm code leaves both outputs empty, which the caller can treat as "no
            // description available".
            strAlarmOut = "";
            strAlarm2Out = "";

            // Alarm codes are numbered 1 to 9 with no gaps, so index = code - 1. For example,
            // alarm 4 sits at index 3.
            strAlarmCode[i2Local] = "1";
            i2Local = i2Local + 1;
            strAlarmCode[i2Local] = "2";
            i2Local = i2Local + 1;
            strAlarmCode[i2Local] = "3";
            i2Local = i2Local + 1;
            strAlarmCode[i2Local] = "4";
            i2Local = i2Local + 1;
            strAlarmCode[i2Local] = "5";
            i2Local = i2Local + 1;
            strAlarmCode[i2Local] = "6";
            i2Local = i2Local + 1;
            strAlarmCode[i2Local] = "7";
            i2Local = i2Local + 1;
            strAlarmCode[i2Local] = "8";
            i2Local = i2Local + 1;
            strAlarmCode[i2Local] = "9";
            i2Local = i2Local + 1;

            // Several titles repeat, such as "Probe fail" and "Homing fail". Only the long
            // description tells those alarms apart, so it should always be shown with the title.
            i2Local = 0;
            strShortDescription[i2Local] = "Hard limit";
            i2Local = i2Local + 1;
            strShortDescription[i2Local] = "Soft limit";
            i2Local = i2Local + 1;
            strShortDescription[i2Local] = "Abort during cycle";
            i2Local = i2Local + 1;
            strShortDescription[i2Local] = "Probe fail";
            i2Local = i2Local + 1;
            // This is the second probe alarm. It shares its title with the one above, and the
            // explanation gives the cause.
            strShortDescription[i2Local] = "Probe fail";
            i2Local = i2Local + 1;
            strShortDescription[i2Local] = "Homing fail";
            i2Local = i2Local + 1;
            strShortDescription[i2Local] = "Homing fail";
            i2Local = i2Local + 1;
            strShortDescription[i2Local] = "Homing fail";
            i2Local = i2Local + 1;
            strShortDescription[i2Local] = "Homing fail";
            i2Local = i2Local + 1;

            i2Local = 0;
            strLongDescription[i2Local] = "Hard limit triggered. Machine position is likely lost due to sudden halt. Re-homing is highly recommended.";
            i2Local = i2Local + 1;
            strLongDescription[i2Local] = "Soft limit alarm. G-code motion target exceeds machine travel. Machine position retained. Alarm may be safely unlocked.";
            i2Local = i2Local + 1;
            strLongDescription[i2Local] = "Reset while in motion. Grbl cannot guarantee position. Lost steps are likely. Re-homing is highly recommended";
            i2Local = i2Local + 1;
            strLongDescription[i2Local] = "Probe fail. Probe is not in the expected initial state before starting probe cycle when G38.2 and G38.3 is not triggered and G38.4 and G38.5 is triggered. Your bit is likely making contact with the touch plate or the circuit is completed before the bit is moving. Move the bit away from the touch plate.";
            i2Local = i2Local + 1;
            strLongDescription[i2Local] = "Probe fail. Probe did not contact the workpiece within the programmed travel for G38.2 and G38.4. Your bit is too far away from the touch plate. Move the bit closer.";
            i2Local = i2Local + 1;
            strLongDescription[i2Local] = "Homing fail. Reset during active homing cycle.";
            i2Local = i2Local + 1;
            strLongDescription[i2Local] = "Homing fail. Safety door was opened during homing cycle.";
            i2Local = i2Local + 1;
            strLongDescription[i2Local] = "Homing fail. Cycle failed to clear limit switch when pulling off. Try increasing pull-off setting or check wiring.";
            i2Local = i2Local + 1;
            strLongDescription[i2Local] = "Homing fail. Could not find limit switch within search distances. Try increasing max travel, decreasing pull-off distance, or check wiring. The limit switch wasn’t triggered in the distances expected. If your z-axis is moving away from the switch when homing, check your firmware and confirm you have the correct profile for your machine.";
            i2Local = i2Local + 1;

            // As above, the bound comes from the long-description count (9 here). Codes, titles
            // and explanations must stay equal in number and order.
            for (int i2Match = 0; i2Match < i2Local; i2Match++)
            {
                // Exact, case-sensitive text comparison. The alarm number must arrive already
                // stripped of any prefix or whitespace.
                if (strAlarmCode[i2Match] == strAlarmCodeIn)
                {
                    strAlarmOut = strShortDescription[i2Match];
                    strAlarm2Out = strLongDescription[i2Match];
                    return;
                }

            }

        }
    }
}
