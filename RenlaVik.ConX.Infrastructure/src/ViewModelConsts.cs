/*
 * Maximum length limits: 100 for the user name and 30 each for the room and the PIN.
 */
namespace RenlaVik.ConX.Infrastructure
{
    public static class ViewModelConsts
    {
        public const int MAX_USERNAME_LENGTH = 100;
        public const int MAX_ROOM_LENGTH = 30;
        public const int MAX_PIN_LENGTH = 30;
    }
}
