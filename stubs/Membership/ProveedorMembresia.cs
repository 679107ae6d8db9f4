// Stand-in del proveedor de ASP.NET Membership: el proveedor por defecto necesita el esquema
// aspnet de SQL Server, que aqui no hay. Guarda los usuarios en memoria (se pierden al
// reiniciar el sitio) y solo hace lo que piden los controles Login, CreateUserWizard y
// ChangePassword de Account/; el resto de los miembros abstractos no se usa.
using System;
using System.Collections.Concurrent;
using System.Web.Security;

namespace MembresiaEnMemoria
{
    public class ProveedorMembresia : MembershipProvider
    {
        private static readonly ConcurrentDictionary<string, string> claves = new ConcurrentDictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        private static readonly ConcurrentDictionary<string, MembershipUser> usuarios = new ConcurrentDictionary<string, MembershipUser>(StringComparer.OrdinalIgnoreCase);

        public override string ApplicationName { get; set; } = "/";
        public override bool RequiresQuestionAndAnswer => false;
        public override bool RequiresUniqueEmail => false;
        public override int MinRequiredPasswordLength => 6;
        public override int MinRequiredNonAlphanumericCharacters => 0;
        public override string PasswordStrengthRegularExpression => "";

        public override MembershipUser CreateUser(string username, string password, string email, string passwordQuestion,
            string passwordAnswer, bool isApproved, object providerUserKey, out MembershipCreateStatus status)
        {
            if (string.IsNullOrEmpty(password) || password.Length < MinRequiredPasswordLength)
            {
                status = MembershipCreateStatus.InvalidPassword;
                return null;
            }
            DateTime ahora = DateTime.Now;
            // The user name also serves as the provider key, and an empty user name gets no
            // InvalidUserName status here, unlike SqlMembershipProvider, which checks the name
            // before creating the account.
            var usuario = new MembershipUser(Name, username, username, email, passwordQuestion, null, isApproved, false,
                ahora, ahora, ahora, ahora, DateTime.MinValue);
            if (!usuarios.TryAdd(username, usuario))
            {
                status = MembershipCreateStatus.DuplicateUserName;
                return null;
            }
            claves[username] = password;
            status = MembershipCreateStatus.Success;
            return usuario;
        }

        /// <summary>
        /// Only the stored password is compared: the approval flag from CreateUser is not consulted
        /// and failed attempts are not counted, whereas SqlMembershipProvider returns false for an
        /// unapproved or locked-out user.
        /// </summary>
        public override bool ValidateUser(string username, string password) =>
            username != null && claves.TryGetValue(username, out string clave) && clave == password;

        public override bool ChangePassword(string username, string oldPassword, string newPassword)
        {
            if (!ValidateUser(username, oldPassword) || newPassword == null || newPassword.Length < MinRequiredPasswordLength)
                return false;
            claves[username] = newPassword;
            return true;
        }

        public override MembershipUser GetUser(string username, bool userIsOnline) =>
            username != null && usuarios.TryGetValue(username, out MembershipUser usuario) ? usuario : null;

        // sin uso por los controles de Account/
        public override bool EnablePasswordRetrieval => false;
        public override bool EnablePasswordReset => false;
        public override int MaxInvalidPasswordAttempts => throw new NotSupportedException();
        public override int PasswordAttemptWindow => throw new NotSupportedException();
        public override MembershipPasswordFormat PasswordFormat => throw new NotSupportedException();
        public override bool ChangePasswordQuestionAndAnswer(string username, string password, string newPasswordQuestion, string newPasswordAnswer) => throw new NotSupportedException();
        public override bool DeleteUser(string username, bool deleteAllRelatedData) => throw new NotSupportedException();
        public override MembershipUserCollection FindUsersByEmail(string emailToMatch, int pageIndex, int pageSize, out int totalRecords) => throw new NotSupportedException();
        public override MembershipUserCollection FindUsersByName(string usernameToMatch, int pageIndex, int pageSize, out int totalRecords) => throw new NotSupportedException();
        public override MembershipUserCollection GetAllUsers(int pageIndex, int pageSize, out int totalRecords) => throw new NotSupportedException();
        public override int GetNumberOfUsersOnline() => throw new NotSupportedException();
        public override string GetPassword(string username, string answer) => throw new NotSupportedException();
        public override MembershipUser GetUser(object providerUserKey, bool userIsOnline) => throw new NotSupportedException();
        public override string GetUserNameByEmail(string email) => throw new NotSupportedException();
        public override string ResetPassword(string username, string answer) => throw new NotSupportedException();
        public override bool UnlockUser(string userName) => throw new NotSupportedException();
        public override void UpdateUser(MembershipUser user) => throw new NotSupportedException();
    }
}
