/*
 * Checks an email string by trying to build a MailAddress from it, treating any exception as
 * invalid.
 */
namespace Dalrazo.Utilidades
{
    public static class EmailsExtensiones
    {
        public static bool EsEmailValido(this string email)
        {
            try
            {
                new System.Net.Mail.MailAddress(email);
                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
