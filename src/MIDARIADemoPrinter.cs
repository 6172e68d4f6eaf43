/*
 * Stands in for a real printer by showing the ticket text in a Yes/No dialog and returning the
 * user's answer. Its status is whatever a caller sets, and ErrorCode is always 0.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

namespace GaldaRex.MidariaPos
{
    /// <summary>
    /// Demo Printer login, displays the lines to be printed in a message dialog which is only used in case of a demo
    /// </summary>
    public class MIDARIADemoPrinter : ICCVPosPrinter
    {
        /// <summary>
        /// Holds the enum's default value until a caller sets Status.
        /// </summary>
        private PrinterStatus _PrinterStatus;

        public string ErrorMessage
        {
            get
            {
                // Any status other than Available is reported by its enum name.
                if (Status != PrinterStatus.Available)
                    return Status.ToString();
                else
                    return string.Empty;
            }
        }

        public uint ErrorCode
        {
            get 
            {
                return 0;
            }
        }

        public PrinterStatus Status
        {
            get
            {
                return _PrinterStatus;
            }
            set
            {
                _PrinterStatus = value;
            }
        }

        public ushort NumberOfColumns
        {
            get
            {
                return 24;
            }
        }

        public bool Print(List<TicketLine> ticketLines, int TimeOut)
        {
            StringBuilder sb = new StringBuilder();
            // Each line is prefixed with a newline, and all three height cases add the text the
            // same way.
            foreach (var line in ticketLines)
            {
                switch (line.Height)
                {
                    case HeightType.Single:
                        sb.Append('\n' + line.Text);
                        break;
                    case HeightType.Double:
                        sb.Append('\n' + line.Text); 
                        break;
                    default:
                        sb.Append('\n' + line.Text); 
                        break;
                }
            }
            // Blocks until the user answers; only Yes counts as printed.
            return MessageBox.Show(sb.ToString() + "\n\nTicket printed succesfully?", "Printing Ticket Simulator", MessageBoxButtons.YesNo) == DialogResult.Yes;
        }
    }
}
