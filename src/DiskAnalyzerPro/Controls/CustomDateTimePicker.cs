using System.Windows.Forms;

namespace DiskAnalyzerPro
{
    /// <summary>
    /// Date picker of the file viewer's date filter; it shows the short date only.
    /// </summary>
    public class CustomDateTimePicker : DateTimePicker
    {
        public CustomDateTimePicker()
        {
            Format = DateTimePickerFormat.Short;
        }
    }
}
