/*
 * Loads the configuration, shows any error text it returns without stopping, then runs the main
 * form with the command-line arguments and version string.
 */
namespace info.valdarix.DraroTec
{
    using System;
    using System.Windows.Forms;
    using info.valdarix.DraroTec.data;
    using info.valdarix.DraroTec.forms;

    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            string errMsg = DraroTecConfig.InitConfig();
            if (errMsg != null)
            {
                MessageBox.Show(errMsg);
            }
            Application.Run(new EditExMain(args, Properties.Resources.ProgramVersion));
        }
    }
}
