// TEMPORARY SKELETON (Forms): each member moves to its real file when written; delete this file when empty.
using System;
using System.Drawing;
using System.Windows.Forms;
namespace IxneRio
{
    public partial class frmMain
    {
    }
}

