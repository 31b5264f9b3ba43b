/*
 * Unit tests for the shared library's helpers: each fact calls one provider or utility (country
 * list, security questions, resolver chain, synchronized dictionary, key validator, product
 * capabilities, client-side logger) and checks the result with xUnit assertions. The facts share
 * no fields and need no call order. Only the logger fact touches static state, and it clears the
 * log before and after so that the entries it reads are its own.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Providers;
using Xunit;

namespace Calbelia.Harmony.Web.Tests
{
    public class CommonTests
    {
        /// <summary>The sign-in page's country list: US and CA first, the rest by name, without the
        /// "None" (XX) and Unknown entries.</summary>
        [Fact]
        public void CountryListPutsUsAndCanadaFirstAndDropsNone()
        {
            List<Country> countries = CountryProvider.GetSupportedCountries();

            // Order matters here: the first two codes must be exactly US and then CA. If the list
            // had fewer than two entries, Take(2) would yield fewer codes and the comparison would
            // fail.
            Assert.Equal(new[] { "US", "CA" }, countries.Take(2).Select(c => c.Code));
            Assert.DoesNotContain(countries, c => c.Code == "XX" || c.Code == "Unknown");
            var rest = countries.Skip(2).Select(c => c.Name).ToList();
            // Sorting is checked by comparing the remainder with an ordered copy of itself. A
            // remainder of Chile, Brazil, Peru would fail, because the ordered copy starts with
            // Brazil. An empty remainder passes.
            Assert.Equal(rest.OrderBy(n => n).ToList(), rest);
        }

        /// <summary>The security question page lists every question of the resources, and the
        /// default ("select a question") key is one of them.</summary>
        [Fact]
        public void SecurityQuestionsComeFromTheResources()
        {
            var keys = SecurityQuestionsProvider.GetSecurityQuestions().Select(q => q.Key).ToList();

            Assert.Contains("QuestionCar", keys);
            // The default key comes from the provider itself, so the check holds whatever its
            // value is; it only requires that key to be among the listed ones.
            Assert.Contains(SecurityQuestionsProvider.GetDefultSecurityQuestionKey(), keys);
        }

        /// <summary>A resolver chain answers the value of the first rule whose criteria are all
        /// selected, and the last rule's default when none matches.</summary>
        [Fact]
        public void StringResolverTakesTheFirstRuleWhoseCriteriaAreSelected()
        {
            var head = new StringResolver<DeviceType>();
            // Next() moves to the following link of the chain, so this builds two rules in order:
            // "yes" resolves to CableSetTopBox, then "no" resolves to SatelliteReceiver.
            head.ResolveTo(DeviceType.CableSetTopBox).WhenCriteriaMatch("yes")
                .Next().ResolveTo(DeviceType.SatelliteReceiver).WhenCriteriaMatch("no");
            var yes = new ResolverSelectableItem { Criterion = "yes", DefaultSelectedState = true };
            var no = new ResolverSelectableItem { Criterion = "no" };
            var items = new List<ResolverSelectableItem> { yes, no };
            // After the reset, the first assertion expects "yes" to count as selected, since only
            // its DefaultSelectedState is true.
            items.ForEach(i => i.ResetToDefault());

            Assert.Equal(DeviceType.CableSetTopBox, head.Resolve(items));
            yes.IsSelected = false;
            no.IsSelected = true;
            Assert.Equal(DeviceType.SatelliteReceiver, head.Resolve(items));
            no.IsSelected = false;
            // With nothing selected no rule matches, and the chain answers default(DeviceType),
            // which is the enum's zero value.
            Assert.Equal(default(DeviceType), head.Resolve(items));
        }

        /// <summary>
        /// The indexer setter overwrites an existing key or inserts a new one, while Add throws
        /// ArgumentException for a key already present. The getter throws KeyNotFoundException for
        /// a missing key.
        /// </summary>
        [Fact]
        public void SynchronizedDictionaryOverwritesBySetterAndRefusesDuplicateAdd()
        {
            var dictionary = new SynchronizedDictionary<string, int>();
            dictionary.Add("a", 1);
            dictionary["a"] = 2;
            // Keys is read before "b" is inserted and still holds a single key afterwards, so the
            // collection it returns does not follow later changes.
            var keys = dictionary.Keys;
            dictionary["b"] = 3;

            Assert.Equal(2, dictionary["a"]);
            Assert.Single(keys);
            Assert.True(dictionary.ContainsKey("b"));
            Assert.Throws<ArgumentException>(() => dictionary.Add("a", 4));
            Assert.Throws<KeyNotFoundException>(() => dictionary["c"]);
        }

        /// <summary>
        /// Top-row digits, numpad digits, letters and Space are accepted; Enter is the rejected
        /// example.
        /// </summary>
        [Fact]
        public void TextValidatorAcceptsLettersDigitsAndSpaceOnly()
        {
            Assert.True(TextValidator.IsValidAlphaNumericKey(Key.D5));
            Assert.True(TextValidator.IsValidAlphaNumericKey(Key.NumPad0));
            Assert.True(TextValidator.IsValidAlphaNumericKey(Key.Q));
            Assert.True(TextValidator.IsValidAlphaNumericKey(Key.Space));
            Assert.False(TextValidator.IsValidAlphaNumericKey(Key.Enter));
        }

        /// <summary>A product has a capability when one of its capabilities has that name and is
        /// not disabled.</summary>
        [Fact]
        public void ProductCapabilityCountsUnlessDisabled()
        {
            var product = new Product
            {
                SupportedCapabilities = new ObservableCollection<ProductCapability>
                {
                    new ProductCapability { Name = "multizone_control" },
                    new ProductCapability { Name = "homehub_extender", Status = "Disabled" }
                }
            };

            // A capability with no Status set counts as present, while one whose Status is
            // "Disabled" does not. A new Product, with no capabilities given, answers false.
            Assert.True(product.HasCapability(SupportedCapability.multizone_control));
            Assert.False(product.HasCapability(SupportedCapability.homehub_extender));
            Assert.False(new Product().HasCapability(SupportedCapability.multizone_control));
        }

        /// <summary>
        /// ClientSideLogger is static, so clearing it at the start and at the end keeps entries
        /// from other facts out of this one and leaves none behind.
        /// </summary>
        [Fact]
        public void LoggerKeepsTheFirstValueOfANameAndNothingWhileBlocked()
        {
            ClientSideLogger.ClearLogs();
            ClientSideLogger.Log(TargetOperation.General, UserEventType.ClientSideEvent, TargetType.WebClient, SubType.Info,
                new NameValuePair { Name = "Comment", Value = "first" }, new NameValuePair { Name = "Comment", Value = "second" });
            // While BlockLogging is true the second Log call adds nothing, which is why exactly
            // one matching entry is found. The flag must be set back to false, or later logging in
            // the process would stay blocked.
            ClientSideLogger.BlockLogging = true;
            ClientSideLogger.Log(TargetOperation.General, UserEventType.ClientSideEvent, TargetType.WebClient, SubType.Info);
            ClientSideLogger.BlockLogging = false;

            // other tests running at the same time log too: only this test's entries are looked at
            var entry = Assert.Single(ClientSideLogger.GetLogs().ToArray(), e => e.UserTargetOperation == TargetOperation.General && e.UserTargetType == TargetType.WebClient);
            Assert.Equal("first", entry.Parameters["Comment"]);
            Assert.Equal(SubType.Info, entry.UserSubType);
            ClientSideLogger.ClearLogs();
        }
    }
}
