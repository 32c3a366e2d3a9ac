/*
 * Checks that the string resources the application projects use all have text and that the
 * validation attributes take their error text from those resources. UsedKeys finds the used keys
 * by reflecting over Resources' string properties and keeping those whose names appear as whole
 * words in the projects' sources. The validation helper builds each attribute with a resource
 * name, runs it through Validator, and returns the single error message, if there is one.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using RenlaVik.ConX.Assets.Helpers;
using RenlaVik.ConX.Assets.Properties;
using Xunit;

namespace RenlaVik.ConX.Tests.Assets
{
    public class ResourcesTests
    {
        // Every key that the parts' code and XAML name, read from their project folders' sources.
        private static string[] UsedKeys()
        {
            // Only string-typed static properties are taken, so Resources' ResourceManager and
            // Culture properties never count as keys.
            var declared = typeof(Resources).GetProperties(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)
                .Where(p => p.PropertyType == typeof(string)).Select(p => p.Name).ToList();
            // Walks up from the test binaries' folder to the first ancestor holding ConX.sln, so
            // the run has to sit somewhere below the solution folder.
            var root = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!File.Exists(Path.Combine(root.FullName, "ConX.sln")))
                root = root.Parent;
            // Only folders directly under the solution root that hold a .csproj of their own are
            // scanned, so these tests' sources add no keys. A key counts as used if it appears
            // anywhere as a whole word, including in comments. For example,
            // Resources.Invalid_Registrar yields both "Resources" and "Invalid_Registrar".
            var words = new HashSet<string>(root.EnumerateDirectories().Where(d => d.EnumerateFiles("*.csproj").Any())
                .SelectMany(d => d.EnumerateFiles("*.cs", SearchOption.AllDirectories).Concat(d.EnumerateFiles("*.xaml", SearchOption.AllDirectories)))
                .Where(f => !f.Name.EndsWith(".Designer.cs") && !f.FullName.Contains("/obj/") && !f.FullName.Contains("\\obj\\"))
                .SelectMany(f => Regex.Matches(File.ReadAllText(f.FullName), @"\w+").Cast<Match>().Select(m => m.Value)));
            return declared.Where(words.Contains).ToArray();
        }

        [Fact]
        public void Every_key_the_parts_use_returns_text_and_formats_keep_their_placeholder()
        {
            var keys = UsedKeys();
            var empty = keys.Where(k => string.IsNullOrEmpty((string) typeof(Resources).GetProperty(k, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).GetValue(null))).ToList();

            // Without this floor, a scan that found almost nothing would let the emptiness check
            // below pass with no real keys tested.
            Assert.True(keys.Length > 300);
            Assert.Empty(empty);
            // The texts are read under the culture the test thread runs in, so this checks exact
            // wording there. The second check only needs the argument to come back out of the
            // format.
            Assert.Equal("Screen 2", string.Format(Resources.ShareMonitor_MaskFormat, 2));
            Assert.Contains("7.1", string.Format(Resources.UpToDate_Label_II, "7.1"));
        }
    }

    public class ValidationAttributeTests
    {
        // Configured as 011's view models configure them: the error text comes from Resources.
        private static string Error<T>(object value, string resourceName) where T : ValidationAttribute, new()
        {
            // Setting the resource type and name makes the attribute's ErrorMessage come from that
            // Resources property.
            var attribute = new T { ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = resourceName };
            var results = new System.Collections.Generic.List<ValidationResult>();
            // ValidationContext needs some object instance, and the bare object here only
            // satisfies that.
            Validator.TryValidateValue(value, new ValidationContext(new object()) { MemberName = "Field" }, results, new[] { attribute });
            // Null means the value passed, because a failing attribute adds exactly one result.
            // SingleOrDefault would throw if there were more than one.
            return results.SingleOrDefault()?.ErrorMessage;
        }

        [Fact]
        public void Each_attribute_accepts_a_good_value_and_rejects_a_bad_one_with_its_text()
        {
            Assert.Null(Error<PathValidationAttribute>(Path.GetTempPath(), "PathNotFoundValidation_Text"));
            // A fresh GUID name under the temp folder cannot exist yet, so the path check has to
            // fail.
            Assert.Equal(Resources.PathNotFoundValidation_Text, Error<PathValidationAttribute>(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()), "PathNotFoundValidation_Text"));

            Assert.Null(Error<AORValidationAttribute>("sip:ann@meetings.example", "Invalid_Sip_Address"));
            Assert.Equal(Resources.Invalid_Sip_Address, Error<AORValidationAttribute>("ann@@meetings.example", "Invalid_Sip_Address"));
            // These extra bad-value cases check only that the value is refused, not the wording of
            // the error.
            Assert.NotNull(Error<AORValidationAttribute>("meetings.example", "Invalid_Sip_Address"));

            Assert.Null(Error<SipHostAddressValidationAttribute>("sips:registrar.meetings.example:5061", "Invalid_Registrar"));
            // A bare IPv4 address with no scheme or port is accepted as a registrar.
            Assert.Null(Error<SipHostAddressValidationAttribute>("10.0.0.1", "Invalid_Registrar"));
            Assert.Equal(Resources.Invalid_Registrar, Error<SipHostAddressValidationAttribute>("registrar example", "Invalid_Registrar"));
            Assert.NotNull(Error<SipHostAddressValidationAttribute>("registrar.example:70000", "Invalid_Registrar"));

            Assert.Null(Error<PortValidationAttribute>("5060", "Syntax_Validation_Number"));
            // An empty port passes, so the port is optional. Zero is refused, though.
            Assert.Null(Error<PortValidationAttribute>("", "Syntax_Validation_Number"));
            Assert.Equal(Resources.Syntax_Validation_Number, Error<PortValidationAttribute>("50a0", "Syntax_Validation_Number"));
            Assert.NotNull(Error<PortValidationAttribute>("0", "Syntax_Validation_Number"));

            Assert.Null(Error<RoomFormatValidationAttribute>("room1@meetings.example", "DialView_Validation_Room_Format_Message"));
            Assert.Equal(Resources.DialView_Validation_Room_Format_Message, Error<RoomFormatValidationAttribute>("room 1", "DialView_Validation_Room_Format_Message"));
            Assert.NotNull(Error<RoomFormatValidationAttribute>("room::1", "DialView_Validation_Room_Format_Message"));
        }
    }
}
