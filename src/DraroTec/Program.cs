namespace info.valdarix.DraroTec
{
    using System;
    using System.Windows.Forms;
    using info.valdarix.DraroTec.forms;

    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            Application.Run(new EditExMain(args, Properties.Resources.ProgramVersion));
        }
    }
}
