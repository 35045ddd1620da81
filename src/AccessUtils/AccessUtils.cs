using System.Data;

namespace AccessUtils
{
    public class AccessUtils
    {
        // An empty table of the users' information, one column for each user field that the device connections take.
        public static DataTable GenerateUserInformationTable()
        {
            // Callers and tests look columns up by these names, such as EnrollNumber and
            // RFIDCardNumber, so renaming one breaks them.
            DataTable table = new DataTable("UserInformation");
            table.Columns.Add("EnrollNumber", typeof(int));
            table.Columns.Add("Name", typeof(string));
            table.Columns.Add("Password", typeof(string));
            table.Columns.Add("Enabled", typeof(bool));
            table.Columns.Add("Privilege", typeof(int));
            table.Columns.Add("RFIDCardNumber", typeof(string));
            table.Columns.Add("NumberOfFingers", typeof(int));
            table.Columns.Add("Templates", typeof(byte[]));
            table.Columns.Add("FaceTemplates", typeof(byte[]));
            return table;
        }
    }
}
