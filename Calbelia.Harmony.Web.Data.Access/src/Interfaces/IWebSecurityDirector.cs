/// \file IWebSecurityDirector.cs
/// IWebSecurityDirector Asynchronous interface - Contract definition for WebSecurityDirector.
///

using Calbelia.Harmony.Web.Data.Web.SecurityDirector;
using System;

namespace Calbelia.Harmony.Web.Data.Access.Interfaces
{
   /// <summary>
   /// This is the interface for all the Security Director methods.
   /// </summary>
   public interface IWebSecurityDirector
   {
      /// <summary>
      /// Gets the authenticated user Web auth token for a given accountId
      /// </summary>
      void GetAuthenticatedUserAuthTokenAsync(long accountId, Action<UserAuthTokenResponse, ResponseData> callback, object userState);

      /// <summary>
      /// Logs the user. Issue the authorized cookies. 
      /// Return a LoginResponse containing the account id, login state and the list of configurations the user is authenticated to.
      /// </summary>
      void LoginUserAsync(string email, string password, string customCredential, bool isPresistent, Action<LoginResponse, ResponseData> callback, object userState);

      /// <summary>
      /// Logs out the user.
      /// </summary>
      void LogoutUserAsync(Action<ResponseData> callback, object userState);

      /// <summary>
      /// Impersonates.
      /// </summary>
      void ImpersonateAsync( string token, Action<ResponseData> callback, object userState );

      /// <summary>
      /// Gets the user auth token for harmony website.
      /// </summary>
      void GetUserAuthTokenAsync( string email, string password, Action<UserAuthTokenResponse, ResponseData> callback, object userState );

      /// <summary>
      /// Authorizes on household.
      /// </summary>
      void AuthorizeOnHouseholdAsync(HouseholdRequest householdRequest, Action<LoginResponse, ResponseData> callback, object userState);

      /// <summary>
      /// Sends the password reset mail.
      /// </summary>
      void SendPasswordResetMailAsync( string destination, string documentUri, string assetsUriBase, string resetPageUri, Action<int, ResponseData> callback, object userState );

      /// <summary>
      /// Attempts to log the user in.  Authorized cookies are issued if the credentials are valid.
      /// </summary>
      void InitiateLoginAsync(string email, string token, Action<LoginResponse, ResponseData> callback, object userState);
   }
}
