/*
 * Builds the platform account identifier from the web one by copying its Value into a new
 * instance. Only Value is carried across.
 */
using System;
using Calbelia.Harmony.Web.Data.HarmonyPlatform.UserAccountDirector;

namespace Calbelia.Harmony.Web.Data.Web.UserAccountDirector
{
    public static class AccountIdToUserAccountDirectorAccountIdConverter
    {
        /// <summary>
        /// Converts an Web.Data.Web AccountId to Web.Data.HarmonyPlatform.UserAccountDirector.AccountId
        /// </summary>
        /// <param name="accountId"></param>
        /// <returns></returns>
        public static HarmonyPlatform.UserAccountDirector.AccountId Convert(AccountId accountId)
        {
            // Each call returns a new object, so later changes to the result do not touch the
            // argument.
            return new HarmonyPlatform.UserAccountDirector.AccountId
            {
                Value = accountId.Value
            };
        }
    }
}
