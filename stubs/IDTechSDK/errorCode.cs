// Stand-in for the vendor SDK library (IDTechSDK): the text of each return code.
namespace IDTechSDK
{
    public static class errorCode
    {
        public static string getErrorString(RETURN_CODE code)
        {
            switch (code)
            {
                case RETURN_CODE.RETURN_CODE_DO_SUCCESS: return "Success";
                case RETURN_CODE.RETURN_CODE_FRAME_CHECK_FAILED: return "Frame check failed";
                case RETURN_CODE.RETURN_CODE_UNKNOWN_COMMAND: return "Unknown command";
                case RETURN_CODE.RETURN_CODE_INVALID_PARAMETER: return "Invalid or out of range parameter";
                case RETURN_CODE.RETURN_CODE_PROMPT_NOT_SAVED: return "Prompt not saved";
                case RETURN_CODE.RETURN_CODE_ENTRY_TIMEOUT: return "Entry timed out";
                case RETURN_CODE.RETURN_CODE_ENTRY_FAILED: return "Entry failed: key count outside the limits";
                case RETURN_CODE.RETURN_CODE_ERR_DISCONNECT: return "No device connected";
                case RETURN_CODE.RETURN_CODE_DUKPT_KSN_FAILED_NOT_ELIGIBLE: return "DUKPT KSN failed: device not eligible";
                default: return "Unknown error code";
            }
        }
    }
}
