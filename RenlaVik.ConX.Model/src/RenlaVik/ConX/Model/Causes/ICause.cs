/*
 * Declares a cause record with a message, severity, code, result code and failure flag, plus a
 * constant for SIP warning code 399.
 */
namespace RenlaVik.ConX.Model.Causes
{
    static class WellKnownSipWarningCodes
    {
        public const int ConferenceFocus = 399;
    }

    public interface ICause
    {
        string Message { get; set; }

        string Severity { get; set; }

        int Code { get; set; }

        int ResultCode { get; set; }

        bool IsFailure { get; set; }
    }
}
