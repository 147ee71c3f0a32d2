/*
 * Holds a report's filters as strings: branch, start and end date, product group, product name and
 * supplier.
 */
namespace IXRARIO.WEB.Form.Report.Dataset
{
    public class ReportParameter
    {
        public string BranchId { get; set; }
        public string StartDate { get; set; }
        public string EndDate { get; set; }
        public string ProductGroup { get; set; }
        public string ProductName { get; set; }
        public string SupplierId { get; set; }
    }
}
