using System;

namespace IXRARIO.DAL
{
    /// <summary>
    /// Carries one SMS message template: the function it serves, an int parameter value and
    /// parameter names, the message text, an int status, and audit fields.
    /// </summary>
    public class SmsTemplate
    {
        public int ID { get; set; }
        public int Parameter { get; set; }
        public int Status { get; set; }
        public string Funtion { get; set; }
        public string ParameterName { get; set; }
        public string Message { get; set; }
        public string CreateBy { get; set; }
        public string LastModifyBy { get; set; }
        public DateTime CreateDate { get; set; }
    }
}
