/*
 * Integer result codes: SUCCESS is zero and UNKNOW_ERROR is one.
 */
namespace GCloud
{
    public static class GCloudErrorCode
    {
        public const int SUCCESS = 0;
        public const int UNKNOW_ERROR = 1; 
    }
}
