/*
 * Names the outcome of showing a picture: success, or one of two failures.
 */
namespace QDCMTYPES
{
    public enum SHOW_PICTURE_RESULT
    {
        SUCCESS,
        FAILURE_CANNOT_LAUNCH_ADB,
        FAILURE_CANNOT_FIND_PICTURE_FILE,
    }


}
