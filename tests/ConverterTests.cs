/*
 * Each test builds argument data, runs the converter whose Guid string it passes to Convert or
 * ConvertBack from the statically imported Host, and compares either the fields of a result or its
 * text from Show. A run returns one entry per converter output, so most checks read index 0, and
 * converters with several outputs are also read at 1, 2 or 3. In the text form, arrays print in
 * brackets with ", " between elements, an element with an id prints as id:value, and an element
 * never set prints as <unset>.
 */
using System;
using AdsDataMap;
using BelneLia.Adb.CsLayer;
using BelneLia.Adb.Interfaces;
using Xunit;
using static BelneLia.Adb.DataModel.Tests.Host;

namespace BelneLia.Adb.DataModel.Tests
{
    /// <summary>
    /// The converter jobs C1..C24 of JOBS.md, each through the converter found by its Guid.
    /// </summary>
    public class ConverterTests
    {
        /// <summary>
        /// Each row pairs a scalar converter with its array twin, one code and the enum name both
        /// must give. The two Manual rows and the two Supercritical rows reach the same name
        /// through different converters.
        /// </summary>
        [Theory]
        [InlineData("44aa6e84-6901-4885-917e-34a4fcc47e59", "6b4bbb25-fc82-4f91-9858-591505d678a1", 10, "P")]
        [InlineData("538ef5ad-9575-475e-aea0-56189e442dfe", "79f8dda7-fcb8-4218-bf7d-42eb5ebfff46", 4, "Alloy20")]
        [InlineData("53246814-b71e-4ef2-b6bf-65ee866867f4", "a02f0c99-50d2-47b9-83b7-d7da9bf2dc7c", 6, "CCIDrag")]
        [InlineData("3b899972-3ddf-474a-8721-3795eee6b443", "807d41c7-d98d-4c67-bbb6-476496a9d6db", 3, "VendorSpecific")]
        [InlineData("285985ad-0498-4d51-b265-48d7a2e7fcab", "3653e46b-ba79-4c9a-8f43-99e840c4cc12", 1, "Equation")]
        [InlineData("5a79d4ec-db6b-4474-8309-5111b7a99658", "92c4ef06-4989-45d5-bd84-3b2b5aa8185c", 2, "Manual")]
        [InlineData("066d1d47-0415-4a7c-bddc-3e5cb53d596b", "ced84949-a074-4d6b-aefe-b785c771f367", 1, "Bubbly")]
        [InlineData("07681d5a-9b58-4c2e-a132-87f01bffe50e", "5e2c6c42-10c8-4cc9-b55c-554517a75002", 25, "User_Defined")]
        [InlineData("e291f1fa-44e9-4065-97e3-aa1983d7451f", "83a19843-817f-475a-b48c-b8eae53fde9f", 5, "HastelloyC276")]
        [InlineData("315a7500-d8ce-485a-8159-ed66f3db40c7", "33e8c3cc-a56b-4419-bb6c-bd574c6dddf0", 3, "Supercritical")]
        [InlineData("4081a1ab-0cbc-4e2d-a5fc-1c992cef95f5", "88d50b70-d990-4f01-9e36-72473a1519cc", 1, "Subcritical")]
        [InlineData("abf0616f-eb87-4ef3-a14e-8e6c7683ec29", "583f9f04-d5e0-4b83-a96d-d6cb6b201038", 3, "Supercritical")]
        [InlineData("c0e0b896-d61e-4182-95b8-fb0906fea324", "a69998f2-3fd4-4a8e-adba-d8fb9efa3a78", 2, "Flat")]
        [InlineData("2abbcbef-a77f-48ef-b97a-a148a83d60ac", "10dc8644-2fab-404a-8239-3f5fa32b1c9b", 2, "GreaterThan58")]
        [InlineData("b7b276a4-2af7-49a8-97a0-62a973999788", "95644963-abe8-48fa-809e-64fbeab29c2d", 2, "Manual")]
        [InlineData("d55a2fc5-72c6-4267-a77b-313e730797c2", "61e6c379-d86f-4f35-9008-4a607b6f9d36", 3, "Rigorous")]
        [InlineData("91b2d34f-d5dd-4532-b576-5efa3301e2f3", "ed243401-5d5d-48fa-8079-6d3a0354779e", 8, "NonCertifiedLiquid")]
        [InlineData("4d931a90-8307-46b7-8d83-fabdd6fb99b9", "084e55b4-aaa5-46bd-97fc-57407a310550", 8, "Tee")]
        [InlineData("382bc884-13ac-46ab-8b63-c1f8b3351e49", "c685c9ed-18cf-4535-b1b8-e9204c58922c", 2, "Specified")]
        [InlineData("a8f3960a-97b7-455a-b68e-c47d0f2acd61", "9e78ecf6-3696-4da6-8346-4cd214b5bdee", 2, "Pilot-Op")]
        [InlineData("6ef4a9a0-6d01-406f-8761-6b63e5a04daa", "55eb7454-52d0-4f0a-91c3-2d2cc9148f4d", 1, "MoreThanHexane_orUnknown")]
        [InlineData("abf4efa7-2b1a-4a99-8eec-0c9bc0b2ba7d", "0db1a0ce-6bce-4ef6-9901-909aa5733be3", 6, "ThermalExpansion")]
        [InlineData("c93678ad-2c15-45bf-ab1e-16750fffb981", "69a1ae47-aaba-46b6-942d-ceedcf15d172", 2, "Vapor Fraction")]
        [InlineData("a2140279-249c-40f2-9f08-4724c0214745", "f46131d3-8501-488b-8ea0-f48415549b57", 5, "Graphite")]
        [InlineData("2c086685-9e94-4263-b136-97b4fa95560f", "53599a61-a8f9-4f89-b94a-7f68eec6712d", 2, "FinalTemp")]
        [InlineData("da6c0b39-1942-448b-a709-0c4ad42fbdd8", "9c9db55f-2983-47ad-82d5-ef4005038abf", 1, "Api_620")]
        [InlineData("dc2fe278-704a-4d8d-a7e8-d4f3d840a5d7", "c05ea3aa-f2c6-482f-bcbf-691b6cdefac4", 7, "GaugeHatch")]
        [InlineData("80c08ca7-4c8a-4642-9f2b-6b1ac1c2a8ed", "a5dcbac0-8cbc-4451-9fb5-a1383d40027b", 2, "Edition7Annex")]
        [InlineData("8fdab29d-2c72-4e2b-9659-66666c7a72cd", "013281b0-e85d-42dd-90dc-c152c2eda058", 2, "Run to Branch")]
        [InlineData("9fd650f7-b846-4608-82aa-09bc286d7637", "480a52f7-5f81-4f8e-a0f6-6e1d3dab6eac", 1, "Tube into Shell")]
        [InlineData("213c08e4-8a72-407e-9aa2-2a610118d1c1", "fa5d4eb3-5875-45c1-b769-b875ade4a41a", 2, "Custom")]
        [InlineData("ba8212e7-d78e-47ec-a232-ab09a9a06f97", "c1d73b71-8a35-40e2-8104-c8a6521848f1", 3, "Sphere")]
        public void C1_PsvCodeToEnumName(string toEnum, string toEnumArray, int code, string name)
        {
            Assert.Equal(name, Convert(toEnum, S(code))[0].sVal);
            // The array form gets a two-element array whose second entry is null, and that entry
            // comes back as an empty element that prints as nothing after the comma.
            Assert.Equal("[" + name + ", ]", Show(Convert(toEnumArray, A(code, null))[0]));
        }

        [Fact]
        public void C1_EnumArraysAndUnknownCodes()
        {
            // Codes 14 and 25 map element by element to Fire and User_Defined, so the array keeps
            // its order.
            Assert.Equal("[Fire, User_Defined]", Show(Convert("5e2c6c42-10c8-4cc9-b55c-554517a75002", A(14, 25))[0]));
            // Nested arrays keep their shape: the inner [1, 10] maps to [E, P], and an empty inner
            // array stays empty.
            Assert.Equal("[[E, P], []]", Show(Convert("cca24624-d33c-400c-bc6c-101aee3fe5f4", A(A(1, 10), A()))[0]));

            // Code 0 has no name under the converter that maps 6 to CCIDrag.
            IArgumentData unknown = Convert("53246814-b71e-4ef2-b6bf-65ee866867f4", S(0))[0];
            // An unknown code gives data with no scalar value, yet its sVal reads as an empty
            // string, so ScalarValue, not sVal, tells it apart from a real empty name.
            Assert.Null(unknown.ScalarValue);
            Assert.Equal("", unknown.sVal);
        }

        [Fact]
        public void C2_FlagGatedCodeToEnumName()
        {
            // The first array holds the flags and the second the codes: code 1 under a true flag
            // becomes Hemispherical, and the same code under a false flag becomes an empty
            // element.
            Assert.Equal("[Hemispherical, ]", Show(Convert("594b396a-ed8c-493c-8615-f32d492e94e0", A(true, false), A(1, 1))[0]));
            // A first argument of 0 with code 1 gives an empty name, while 1 with code 3 gives
            // Sphere.
            Assert.Equal("", Convert("3babb94a-2eae-418d-b0eb-e068aaff461d", S(0), S(1))[0].sVal);
            Assert.Equal("Sphere", Convert("a7a9b91d-2ad2-4224-a0de-e93045a89201", S(1), S(3))[0].sVal);
            // One true flag with code 1 gives a one-element array holding Bubbly.
            Assert.Equal("[Bubbly]", Show(Convert("ad3a66ad-5671-4d79-907d-51de8cc099cd", A(true), A(1))[0]));

            // The cubical expansion array reads element i of the codes; its default is null.
            Assert.Equal("[Operating, Manual, null]", Show(Convert("26fb7707-b75b-4156-874e-cf10af6685d3", A(1, 1, 0), A(0, 2, 1))[0]));
        }

        [Fact]
        public void C3_BooleanOrEngineEnumToLabel()
        {
            Assert.Equal("Homogeneous", Convert("b89d27d4-d2a9-4277-a5ec-f54e4e8de8d2", S(3))[0].sVal);
            // Code 1 gives ASME VIII, the label of SD_ASME_VIII, which is value 1 of
            // ESystemDesignCode.
            Assert.Equal("ASME VIII", Convert("22acaed4-69d0-424a-b148-77993f733cda", S(1))[0].sVal);
            // True gives Calculated, and a null entry stays null, printing as null rather than as
            // unset.
            Assert.Equal("[Calculated, null]", Show(Convert("1e5348d1-09ba-4461-a80e-96a69e999196", A(true, null))[0]));
            // The Guid string here is in upper case and still finds its converter; false gives
            // Shell into Tube.
            Assert.Equal("Shell into Tube", Convert("BEF60FF9-6AF3-4B60-A2C7-0B848663A5EF", S(false))[0].sVal);
        }

        [Fact]
        public void C4_ValveDesignationAndRoundedText()
        {
            // The first size is in metres and comes out in inches as a mixed fraction: 0.0381 /
            // 0.0254 = 1.5 prints as 1 1/2.
            Assert.Equal("1 1/2 G 3", Convert("31c992e6-59ab-4edd-9d0d-32982942704f", S(0.0381), S(3), S(0.0762))[0].sVal);
            // When all three inputs are present but hold no value, the designation shrinks to " *
            // " and keeps its spaces.
            Assert.Equal(" * ", Convert("31c992e6-59ab-4edd-9d0d-32982942704f", S(new ArgumentRealData(null)), S(new ArgumentIntData(null)), S(new ArgumentRealData(null)))[0].sVal);
            // The midpoint 2.5 prints as 2, not 3.
            Assert.Equal("2", Convert("66d4ef90-df6f-4870-9df6-b3cdf6445e96", S(2.5))[0].sVal);
        }

        [Fact]
        public void C5_CoefficientAndRoughnessSelection()
        {
            // At each position the code picks from one list: code 1 takes that position's entry of
            // the second array and code 2 the entry of the third, giving 0.975 and then 0.6. The
            // third position, whose flag is false, yields an empty element even though its code is
            // 1.
            IArgumentData c0 = Convert("a0e6d24a-9f21-48a6-9bf7-f089c08cf180", A(1, 2, 1), A(0.975, 0.9, 0.8), A(0.62, 0.6, 0.5), A(true, true, false))[0];
            Assert.Equal("[0.975, 0.6, ]", Show(c0));
            // The empty element carries no real value, so it cannot be read as a zero coefficient.
            Assert.Null(c0.ValueAt(2).rVal);
            // A null second argument leaves code 1 nothing to pick, and the result is empty text.
            Assert.Equal("", Convert("9d6e056b-cef5-41f1-910c-af1893294fc3", S(1), null, S(0.62), S(1))[0].sVal);

            // An integer with no value makes the converter return the third argument, 0.975, and
            // not the second.
            Assert.Equal(0.975, Convert("83AD72F4-8986-4C3B-9FE4-0BB368349909", S(new ArgumentIntData(null)), S(0.62), S(0.975))[0].rVal);
            // With a true first argument neither roughness, 1e-4 or 2e-4, comes back, and rVal is
            // null.
            Assert.Null(Convert("f38a2f67-c214-41e7-8925-407cb743d4f6", S(true), S(1e-4), S(2e-4))[0].rVal);
        }
        [Fact]
        public void C6_ReliefDeviceGuidAndVesselHeating()
        {
            var device = new DataModel.AdbSeReliefDevice(NewTop());
            // The ids L1 and V are kept at both levels, the device record is replaced by its
            // MyGuid, and the empty array under L2 becomes an unset element.
            IArgumentData guids = Convert("d4116100-bb16-4b15-9f90-ff3476275299", Ids("L1", Ids("V", device), "L2", A()))[0];
            Assert.Equal("[L1:[V:" + device.MyGuid + "], L2:<unset>]", Show(guids));

            // The arguments 1, null and 2 give false, while 1 and 0 alone give true.
            Assert.Equal(false, Convert("dd6c246b-f7bf-4365-bce0-ff00395d0f9f", S(1), null, S(2))[0].bVal);
            Assert.Equal(true, Convert("dd6c246b-f7bf-4365-bce0-ff00395d0f9f", S(1), S(0))[0].bVal);
        }

        [Fact]
        public void C7_HeatExchangerAndReboilerDescriptors()
        {
            // The three letters are joined in order with no separator.
            Assert.Equal("AES", Convert("44fd5d9a-b53f-47ec-9ff1-9174bab97d31", S("A"), S("E"), S("S"))[0].sVal);
            // A real 1.0 with code 1 gives Thermosiphon, a real with no value and the same code
            // gives Kettle, and code 0 gives no output data at all.
            Assert.Equal("Thermosiphon", Convert("30c91135-9ea5-4612-b420-0ca1ffdd419f", S(1.0), S(1))[0].sVal);
            Assert.Equal("Kettle", Convert("30c91135-9ea5-4612-b420-0ca1ffdd419f", S(new ArgumentRealData(null)), S(1))[0].sVal);
            Assert.Null(Convert("30c91135-9ea5-4612-b420-0ca1ffdd419f", S(1.0), S(0))[0]);

            // With selector 1 the values of the second id array fill the first output and those of
            // the first array fill the second; each output is wrapped once more and loses the ids.
            IArgumentData[] sides = Convert("15cf4dc0-3071-4893-aa9d-94ac59a1307c", Ids("S1", "x", "S2", "y"), Ids("T1", "z"), S(1));
            Assert.Equal("[[z]]", Show(sides[0]));
            Assert.Equal("[[x, y]]", Show(sides[1]));
            // Selector 2 makes Convert return null in place of the whole output array, so there is
            // no index 0 to read.
            Assert.Null(Convert("15cf4dc0-3071-4893-aa9d-94ac59a1307c", Ids("S1", "x"), Ids("T1", "z"), S(2)));
        }

        [Fact]
        public void C8_LngHeatCurveAndPass()
        {
            var layer = A(A(A(1, 2, 3, 150.0), A(4, 5, 6, 7.5)));
            // One converter keeps the last entry of each row, 150 and 7.5, and the next keeps the
            // first, 1 and 4; the layer level survives as the outer brackets.
            Assert.Equal("[[150, 7.5]]", Show(Convert("517f1a5e-9a01-4243-835d-ec220de1e486", layer)[0]));
            Assert.Equal("[[1, 4]]", Show(Convert("a61b9087-549b-4a6f-b796-d1d0e252d298", layer)[0]));
            // Only the third entry of each row is read: 0.25 comes through, and the row whose
            // third entry is -32767 becomes unset.
            Assert.Equal("[0.25, <unset>]", Show(Convert("265e00da-ca6e-45df-bd43-e38a1e5487d8", A(A(0, 0, 0.25), A(0, 0, -32767)))[0]));
        }

        [Fact]
        public void C9_ScalarFallbacksAndPercentToFraction()
        {
            // Each position takes the first array's value unless it is null, NaN or a real with no
            // value; then the second array's entry at the same index is used. So 1.5 stays and the
            // others become 8, 7 and 6.
            IArgumentData basis = Convert("41f77a3b-6e1b-47eb-8bda-f248b3a4c9d7", A(1.5, null, double.NaN, new ArgumentRealData(null)), A(9, 8, 7, 6))[0];
            Assert.Equal("[1.5, 8, 7, 6]", Show(basis));

            // A real with no value becomes empty text, while text passes through unchanged.
            Assert.Equal("", Convert("c4691dfb-81bf-4ac8-8db7-9f73a7cbb755", S(new ArgumentRealData(null)))[0].sVal);
            Assert.Equal("abc", Convert("56543643-416d-4f2f-a83c-45c985fccfb9", S("abc"))[0].sVal);
            // A first argument of -32767 makes the converter return the second, 5.0.
            Assert.Equal(5.0, Convert("a513bd52-59bd-499e-b38b-5bd84113c4c2", S(-32767), S(5.0))[0].rVal);
            // 25 percent becomes 25 / 100 = 0.25, and a real with no value gives no output data
            // rather than an empty value.
            Assert.Equal(0.25, Convert("00e9a5a9-34ad-4686-91e9-e7fe8ec465b1", S(25.0))[0].rVal);
            Assert.Null(Convert("00e9a5a9-34ad-4686-91e9-e7fe8ec465b1", S(new ArgumentRealData(null)))[0]);
        }

        [Fact]
        public void C10_ActiveColumnAnalysisOptionValue()
        {
            // The option flagged TRUE supplies the values, and they take their ids from the
            // matching id array: 0.5 gets Height and 1.2 gets Diameter, while the unit strings are
            // dropped.
            IArgumentData packing = Convert("eeecf7b7-e1e7-4749-82ee-5350a0257db3", A(A(0.5, 1.2)), A("TRUE"), A(Ids("Height", "m", "Diameter", "m")))[0];
            Assert.Equal("[Height:0.5, Diameter:1.2]", Show(packing));

            // The value beside the active flag is returned, and lower-case true counts as active,
            // so 20 is picked.
            Assert.Equal(20, Convert("2359eb58-8164-40cc-87a6-1c6212abc02e", A(10, 20, 30), A("FALSE", "true", "FALSE"))[0].iVal);
            Assert.Null(Convert("2359eb58-8164-40cc-87a6-1c6212abc02e", A(10, 20, 30), A("FALSE", "FALSE", "FALSE"))[0]);
            // Only the second option is active, and its 0.5 comes back as 50, scaled by 100.
            Assert.Equal("[50]", Show(Convert("0002bbeb-6dbc-4c19-9963-6551fd732fb7", A(A(0.1), A(0.5)), A("FALSE", "TRUE"))[0]));
        }

        [Fact]
        public void C11_StageHydraulicsForTrayAndPackedSections()
        {
            IArgumentData profile = Ids("1", 0.1, "2", 0.2, "3", 0.3, "4", 0.4);
            // From stage 2 to stage 3 the profile entries 0.2 and 0.3 keep their stage ids and are
            // grouped under the section name CS-1.
            IArgumentData tray = Convert("89f96d43-0261-4135-ba16-f7bdc1f264b4", profile, A(A(2)), A(A(3)), A("TRUE"), A(A("CS-1")))[0];
            Assert.Equal("[CS-1:[2:0.2, 3:0.3]]", Show(tray));
            // An empty flag array gives no output data.
            Assert.Null(Convert("89f96d43-0261-4135-ba16-f7bdc1f264b4", profile, A(A(2)), A(A(3)), A(), A(A("CS-1")))[0]);

            Assert.Equal("[CS-1:0.3]", Show(Convert("746adf30-8526-4eaa-aabd-68e4eb2c95c0", profile, A(A(3)), A("TRUE"), A(A("CS-1")))[0]));
            // With the same inputs as the line above, this converter returns 0.2, the profile
            // entry one id below 3.
            Assert.Equal("[CS-1:0.2]", Show(Convert("67d26c89-9daf-44fc-9137-864af5f03eb5", profile, A(A(3)), A("TRUE"), A(A("CS-1")))[0]));
            // Each value covers a range of stages: 0.5 for stages 1 to 3 and 0.7 for stages 4 to
            // 5, with one element for each stage.
            Assert.Equal("[1:0.5, 2:0.5, 3:0.5, 4:0.7, 5:0.7]", Show(Convert("d3924d83-9a4f-480f-9d2a-ef8dcb6a4d61", A(A(0.5, 0.7)), A("TRUE"), A(A(1, 4)), A(A(3, 5)))[0]));

            // No option is active: no data of the last one.
            Assert.Null(Convert("89f96d43-0261-4135-ba16-f7bdc1f264b4", profile, A(A(2)), A(A(3)), A("FALSE"), A(A("CS-1")))[0]);
            Assert.Null(Convert("746adf30-8526-4eaa-aabd-68e4eb2c95c0", profile, A(A(3)), A("FALSE"), A(A("CS-1")))[0]);
            Assert.Null(Convert("67d26c89-9daf-44fc-9137-864af5f03eb5", profile, A(A(3)), A("FALSE"), A(A("CS-1")))[0]);
            Assert.Null(Convert("d3924d83-9a4f-480f-9d2a-ef8dcb6a4d61", A(A(0.5, 0.7)), A("FALSE"), A(A(1, 4)), A(A(3, 5)))[0]);
        }

        [Fact]
        public void C12_StagesPerColumnSection()
        {
            // Only the second set is active, and each section counts bottom minus top plus one.
            // Sec1 runs from 2 to 8, so 8 - 2 + 1 = 7; Sec2 runs from 10 to 20, so 20 - 10 + 1 =
            // 11. The names come from the second name row.
            IArgumentData stages = Convert("640f7845-8d50-43cd-94ff-892bdd3e65de", A(A(1, 1), A(2, 10)), A(A(1, 1), A(8, 20)), A("FALSE", "TRUE"), A(A("a", "b"), A("Sec1", "Sec2")))[0];
            Assert.Equal("[Sec1:7, Sec2:11]", Show(stages));

            // 8 and 3 give 8 - 3 + 1 = 6 under the id S1.
            Assert.Equal("[S1:6]", Show(Convert("a572f7a5-abe5-40f9-adb5-cf142f08a763", A(Ids("S1", 8)), A(A(3)), A("TRUE"))[0]));
            // A count with no value gives an unset element, and the id S1 is lost with it.
            Assert.Equal("[<unset>]", Show(Convert("a572f7a5-abe5-40f9-adb5-cf142f08a763", A(Ids("S1", new ArgumentIntData(null))), A(A(3)), A("TRUE"))[0]));

            // No section set is selected.
            Assert.Null(Convert("640f7845-8d50-43cd-94ff-892bdd3e65de", A(A(1, 1), A(2, 10)), A(A(1, 1), A(8, 20)), A("FALSE", "FALSE"), A(A("a", "b"), A("Sec1", "Sec2")))[0]);
            Assert.Null(Convert("a572f7a5-abe5-40f9-adb5-cf142f08a763", A(Ids("S1", 8)), A(A(3)), A("FALSE"))[0]);
        }
        [Fact]
        public void C13_TrayAndPackingValuesFromStageProfiles()
        {
            IArgumentData pressures = A(101, 102, 103, 104, 105, 106, 107, 108);
            IArgumentData temperatures = A(300, 310, 320, 330, 340, 350, 360, 370);
            // The first output reads the pressures and the second the temperatures. For Sec1,
            // whose start is 3 and whose row holds 8, the pressure is the third entry, 103, and
            // the temperature the eighth, 370. Sec2 comes back unset.
            IArgumentData[] packing = Convert("0f7a5f5a-04fe-46b4-a19b-be020f572348", A(Ids("Sec1", 3, "Sec2", 4)), A(A(8, 6)), A(A(2, 1)), A("TRUE"), pressures, temperatures);
            Assert.Equal("[Sec1:103, <unset>]", Show(packing[0]));
            Assert.Equal("[Sec1:370, <unset>]", Show(packing[1]));

            // A start stage of 0, or none at all, skips the section.
            foreach (IArgumentData start in new[] { S(0), S(new ArgumentIntData(null)) })
            {
                IArgumentData[] skipped = Convert("0f7a5f5a-04fe-46b4-a19b-be020f572348", A(Ids("Sec1", start)), A(A(8)), A(A(2)), A("TRUE"), pressures, temperatures);
                Assert.Equal("[<unset>] | [<unset>]", Show(skipped[0]) + " | " + Show(skipped[1]));
            }

            // T2 has no start stage, so it is unset in every output below.
            IArgumentData starts = A(Ids("T1", 2, "T2", new ArgumentIntData(null)));
            IArgumentData spacing = A(0.5, 0.6, 0.7, 0.8, 0.9);
            // Both outputs read the spacing list by stage: T1 gets [0.6, 0.7], the second and
            // third entries, in the first output and [0.7, 0.8] in the second.
            IArgumentData[] full = Convert("156347d0-f6c9-46a4-bbcb-3d49af0c085b", starts, A(A(3, 4)), A(A(1, 1)), A("TRUE"), spacing);
            Assert.Equal("[T1:[0.6, 0.7], <unset>] | [T1:[0.7, 0.8], <unset>]", Show(full[0]) + " | " + Show(full[1]));

            // Null entries in the third array leave a single value, 0.6, the spacing entry at
            // start stage 2.
            IArgumentData partial = Convert("bcc27cbf-4667-4728-a9df-fd5edeac7d99", starts, A(A(3, 4)), A(A(null, null)), A("TRUE"), spacing)[0];
            Assert.Equal("[T1:0.6, <unset>]", Show(partial));

            // Rows of -32767 give four outputs: slot 2 holds the first spacing entry, 0.5, and
            // slot 3 the fourth entry of the last list, 4.
            IArgumentData[] split = Convert("46c624fb-d98f-4fdb-bcd5-8fc89a4605f2", starts, A(A(3, 4)), A(A(-32767, -32767)), A("TRUE"), spacing, A(1, 2, 3, 4, 5));
            Assert.Equal("[T1:[0.5], <unset>] | [T1:[4], <unset>]", Show(split[2]) + " | " + Show(split[3]));
            // With the flag FALSE, each of the four outputs is null.
            split = Convert("46c624fb-d98f-4fdb-bcd5-8fc89a4605f2", starts, A(A(3, 4)), A(A(-32767, -32767)), A("FALSE"), spacing, A(1, 2, 3, 4, 5));
            Assert.Equal(new IArgumentData[4], split);
        }

        [Fact]
        public void C14_ColumnFeedStageAndFeedPressure()
        {
            // Each stage number picks the pressure at that 1-based position: 3 gives 1.2 and 5
            // gives 1.4. Stage 0 comes out as stage 1 with 1.0, the repeated 3 adds nothing, and
            // the null stage and the stage with no value are skipped.
            IArgumentData pressures = Convert("b6e59497-66b9-497a-8d20-373f46be3089", A(1.0, 1.1, 1.2, 1.3, 1.4), A(3, 0, 3, 5, null, new ArgumentIntData(null)))[0];
            Assert.Equal("[3:1.2, 1:1, 5:1.4]", Show(pressures));
            // A scalar stage argument in place of an array gives no output data.
            Assert.Null(Convert("b6e59497-66b9-497a-8d20-373f46be3089", A(1.0), S(3))[0]);

            Assert.Equal("[4, 7]", Show(Convert("c4bf3162-394f-48c4-b50b-db8371acae65", A(4, 7))[0]));
            // The first element is returned, and a null input gives no output data.
            Assert.Equal(4, Convert("c51573a2-7b95-4f0e-a0f9-132b0ff97a1a", A(4, 5))[0].iVal);
            Assert.Null(Convert("c51573a2-7b95-4f0e-a0f9-132b0ff97a1a", new IArgumentData[] { null })[0]);
        }

        [Fact]
        public void C15_ColumnSubObjectIdPrefixing()
        {
            const string pumparound = "56002cd7-b6e7-4010-8939-44e9319cca12";
            // Each id gains the prefix "Pumparound " on the way in.
            Assert.Equal("[Pumparound 1:5, Pumparound 2:6]", Show(Convert(pumparound, Ids("1", 5, "2", 6))[0]));
            Assert.Equal("[Side Stripper 1:5]", Show(Convert("1a2a87fb-446a-4375-a5c9-dacbd98e934c", Ids("1", 5))[0]));
            // On the way back the prefix is stripped. Only the first element comes back set, with
            // id 1 and value 5; the two other positions are unset.
            Assert.Equal("[1:5, <unset>, <unset>]", Show(ConvertBack(pumparound, Ids("Pumparound 1", 5, "P2", 6, "Pumparound 3", 7))[0]));
        }

        [Fact]
        public void C16_SideStripperRegroupingAndInletOutlet()
        {
            const string regroup = "1e7d8b27-104d-4709-9661-3348865e0830";
            // Each id holds a stage number and a stripper name. Elements are grouped under "Side
            // Stripper " plus the name, sorted by stage within each group and renumbered from 1,
            // so stage 1 (20) comes before stage 2 (10).
            Assert.Equal("[Side Stripper S1:[1:20, 2:10], Side Stripper S2:[1:30]]", Show(Convert(regroup, Ids("2 S1", 10, "1 S1", 20, "1 S2", 30))[0]));
            // A repeated id keeps its first value, 20, and drops 99.
            Assert.Equal("[Side Stripper S1:[1:20]]", Show(Convert(regroup, Ids("1 S1", 20, "1 S1", 99))[0]));
            // Stage numbers sort as numbers, 2 before 10, and are replaced by positions 1 and 2.
            Assert.Equal("[Side Stripper S1:[1:2, 2:10]]", Show(Convert(regroup, Ids("10 S1", 10, "2 S1", 2))[0]));

            // The first argument marks each connection FROM or TO, and the second holds the
            // values: the FROM value goes to the first output and the TO value to the second.
            IArgumentData[] inOut = Convert("89235cef-e3c5-4f08-a38a-4792d05549ff", Ids("SS1", Ids("S-IN", "FROM", "S-OUT", "TO")), Ids("SS1", Ids("S-IN", 1.5, "S-OUT", 2.5)));
            Assert.Equal("[Side Stripper SS1:[S-IN:1.5]] | [Side Stripper SS1:[S-OUT:2.5]]", Show(inOut[0]) + " | " + Show(inOut[1]));
            // Without a FROM entry, the first output keeps the stripper group, which holds one
            // unset element.
            inOut = Convert("89235cef-e3c5-4f08-a38a-4792d05549ff", Ids("SS1", Ids("S-OUT", "TO")), Ids("SS1", Ids("S-IN", 1.5, "S-OUT", 2.5)));
            Assert.Equal("[Side Stripper SS1:[<unset>]] | [Side Stripper SS1:[S-OUT:2.5]]", Show(inOut[0]) + " | " + Show(inOut[1]));
        }

        [Fact]
        public void C17_StripperHoldupSumAndPhaseSplit()
        {
            const string holdup = "45315652-cba7-43c4-9a1a-3cf09eece9ee";
            // Values with the same id are added, and an id found in either argument is kept: id 2
            // is 3 + 1.5 = 4.5, id 1 stays 2 and id 3 stays 4.
            Assert.Equal("[1:2, 2:4.5, 3:4]", Show(Convert(holdup, Ids("1", 2, "2", 3), Ids("2", 1.5, "3", 4))[0]));
            // An empty id and a real with no value are both dropped.
            Assert.Equal("[1:2]", Show(Convert(holdup, Ids("", 9, "1", 2), Ids("4", new ArgumentRealData(null)))[0]));

            // Four outputs come back: LIQUID 1 fills the second and VAPOR the fourth, each under
            // the outer id 1, and SOLID at 0.0 appears in none.
            IArgumentData[] phases = Convert("e9eb6a51-3d61-42c7-bff7-4e381d361c37", Ids("1", Ids("VAPOR", 0.3, "LIQUID 1", 0.7, "SOLID", 0.0)));
            Assert.Equal("[] | [1:0.7] | [] | [1:0.3]", string.Join(" | ", Array.ConvertAll(phases, Show)));
        }

        [Fact]
        public void C18_PumparoundStreamNameOrValue()
        {
            IArgumentData pumparounds = Ids("1", Ids("PA1-RET", 350, "PA1-DRAW", 420), "2", Ids("X", null));
            // TRUE returns the first stream name of each pumparound, FALSE returns that stream's
            // value, and an empty flag gives no output data. Pumparound 2, whose only entry is
            // null, appears in none of them.
            Assert.Equal("[1:PA1-RET]", Show(Convert("59c47f44-b810-432e-a9e2-6cc7bdebf7c6", pumparounds, A("a", "b"), S("TRUE"))[0]));
            Assert.Equal("[1:350]", Show(Convert("59c47f44-b810-432e-a9e2-6cc7bdebf7c6", pumparounds, A("a", "b"), S("FALSE"))[0]));
            Assert.Null(Convert("59c47f44-b810-432e-a9e2-6cc7bdebf7c6", pumparounds, A("a", "b"), S(""))[0]);
        }

        [Fact]
        public void C19_FirstOrDefaultAndTwoIdReshaping()
        {
            // Each value is wrapped in a one-element array, and ConvertBack unwraps it.
            Assert.Equal("[A:[1], B:[2]]", Show(Convert("65a2a7b9-bdd8-4af5-b2d7-6fade0cd813b", Ids("A", 1, "B", 2))[0]));
            Assert.Equal("[A:1, B:2]", Show(ConvertBack("65a2a7b9-bdd8-4af5-b2d7-6fade0cd813b", Ids("A", A(1), "B", A(2)))[0]));
            // The first element is returned, and an empty array gives no output data.
            Assert.Equal(1, Convert("fea7decd-c39f-444e-ba8d-f28b165e2c96", A(1, 2))[0].iVal);
            Assert.Null(Convert("fea7decd-c39f-444e-ba8d-f28b165e2c96", A())[0]);
            Assert.Equal("[1]", Show(Convert("7854486e-8c8d-4c6c-b7ca-ad96977b240c", S(1))[0]));

            const string twoId = "25b7f813-d109-4ab9-a3a1-135202a6779f";
            const string twoIdStripper = "c8511bf8-860d-4718-aee8-6b0e67b29c28";
            // The same wrapping applies one level down, and the stripper variant also adds "Side
            // Stripper " to the outer id and removes it on the way back.
            Assert.Equal("[X:[a:[1], b:[2]]]", Show(Convert(twoId, Ids("X", Ids("a", 1, "b", 2)))[0]));
            Assert.Equal("[X:[a:1, b:2]]", Show(ConvertBack(twoId, Ids("X", Ids("a", A(1), "b", A(2))))[0]));
            Assert.Equal("[Side Stripper X:[a:[1], b:[2]]]", Show(Convert(twoIdStripper, Ids("X", Ids("a", 1, "b", 2)))[0]));
            Assert.Equal("[X:[a:1, b:2]]", Show(ConvertBack(twoIdStripper, Ids("Side Stripper X", Ids("a", A(1), "b", A(2))))[0]));
        }

        [Fact]
        public void C20_StandardConnectionsPassDataThrough()
        {
            IArgumentData five = S(5);
            // Assert.Same requires the very object that was passed in to come back, not an equal
            // one.
            Assert.Same(five, Convert("3cb8b9ad-9036-4391-ac5f-4322036f9eeb", five)[0]);
            IArgumentData array = A(A(1, 2));
            Assert.Same(array, ConvertBack("059fe2ae-a6d5-4d99-b5b8-7b223ed41b7d", array)[0]);
        }

        [Fact]
        public void C21_InternalStreamSimulationWrapping()
        {
            // The data is wrapped under the id Simulation on the way in and unwrapped on the way
            // back.
            Assert.Equal("[Simulation:[S1:3]]", Show(Convert("e09b2226-74a9-4dfc-b8ef-d65a6cc02f11", Ids("S1", 3))[0]));
            Assert.Equal("[S1:3]", Show(ConvertBack("a1f169fb-b232-440d-87ea-559570becba0", Ids("Simulation", Ids("S1", 3)))[0]));

            const string parentColumn = "a6b57f8d-7420-4d81-b567-20d676e37aae";
            // Inner id 1 goes to the first output and inner id 2 to the second, each renamed as
            // outer id, a space and inner id, and wrapped under Simulation.
            IArgumentData[] sides = Convert(parentColumn, Ids("S1", Ids("1", 3, "2", 7)));
            Assert.Equal("[Simulation:[S1 1:3]] | [Simulation:[S1 2:7]]", Show(sides[0]) + " | " + Show(sides[1]));
            // Inner id 3 fits neither output and is dropped, so the second output holds only an
            // unset element.
            sides = Convert(parentColumn, Ids("S2", Ids("1", 5, "3", 9)));
            Assert.Equal("[Simulation:[S2 1:5]] | [Simulation:[<unset>]]", Show(sides[0]) + " | " + Show(sides[1]));
        }

        [Fact]
        public void C22_StreamRenumberingRankingNamingAndVaporPick()
        {
            // Numeric ids drop by one: 1 becomes 0 and 5 becomes 4.
            Assert.Equal("[0:a, 4:b]", Show(Convert("afaca3c6-5487-40fc-b958-ad566e1cef21", Ids("1", "a", "5", "b"))[0]));
            // The ids become the values, renumbered from 1. F2, listed in the third argument, is
            // left out; numeric ids come first in numeric order (9 before 10), and the name F1
            // follows.
            Assert.Equal("[1:9, 2:10, 3:F1]", Show(Convert("7d99fec1-665b-4b71-bff9-2383deb9b115", Ids("F2", "x", "10", "x", "9", "x", "F1", "x"), A(), A("F2"))[0]));
            Assert.Equal("[1:S1, 2:S2]", Show(Convert("e928bc7a-91a8-4062-afa4-16747b1ea665", Ids("1", 1, "2", 2), A("S1", "S2"))[0]));
            // Only positions count: 7 and 8 become 1 and 2.
            Assert.Equal("[1:1, 2:2]", Show(Convert("a41f2d77-945d-44ee-a006-538bda6658f9", A(7, 8))[0]));
            // The stream whose phase reads VAPOR is picked, and with no such stream there is no
            // output data.
            Assert.Equal("V1", Convert("46f754c0-e6fb-438a-9a90-44c83683d0a5", A("L1", "V1"), A("Liquid", "VAPOR"))[0].sVal);
            Assert.Null(Convert("46f754c0-e6fb-438a-9a90-44c83683d0a5", A("L1", "L2"), A("Liquid", "Liquid"))[0]);
        }

        [Fact]
        public void C23_StreamPropertyLookup()
        {
            var holder = new AdbPropertyHolder(NewTop(), null);
            // The HMX value stored for MIXED and TOTAL, with an empty fourth key, is what the
            // lookups below must return.
            holder.StorePropertySP("HMX", "MIXED", "TOTAL", "", -1.2e6);
            Assert.Equal(-1.2e6, Convert("5a47ba56-049d-49eb-b509-11fdc847d142", S(holder), S("HMX"), S("MIXED"), S("TOTAL"))[0].rVal);
            // The array form reads the holder from a one-element array.
            Assert.Equal(-1.2e6, Convert("5a962313-5f36-42bb-979f-eeed2c65885e", A(holder), S("HMX"), S("MIXED"), S("TOTAL"))[0].rVal);

            // An unknown property name still gives output data, only with no real value, whereas a
            // first argument that is not a holder gives none.
            IArgumentData missing = Convert("5a47ba56-049d-49eb-b509-11fdc847d142", S(holder), S("CPMX"), S("MIXED"), S("TOTAL"))[0];
            Assert.NotNull(missing);
            Assert.Null(missing.rVal);
            Assert.Null(Convert("5a47ba56-049d-49eb-b509-11fdc847d142", S("not a holder"), S("HMX"))[0]);
        }

        [Fact]
        public void C24_TearStreamValuesFromConvergenceLoops()
        {
            const string tear = "965072ca-a292-485f-8998-bdf5435db138";
            // The blocks map each tear stream to its block (RT1 to H1), and keys of the form
            // block:stream to the tear values.
            IArgumentData blocks = Ids("RT1", "H1", "RT2", "H2", "H1:RT1", 5.5, "H2:RT2", 6.5);
            // When each row's third entry differs from its second, the first output lists the
            // blocks under their own ids and the second output holds only unset elements.
            IArgumentData[] result = Convert(tear, A(A("i1", "H1", "B1"), A("i2", "H2", "B2")), blocks);
            Assert.Equal("[H1:H1, H2:H2]", Show(result[0]));
            Assert.Equal("[<unset>, <unset>]", Show(result[1]));

            // The tear values come back in the slots of their blocks, also when two iterations merge.
            result = Convert(tear, A(A("i1", "H1", "H1"), A("i2", "H1", "H1"), A("i3", "H2", "H2")), blocks);
            Assert.Equal("[H1:H1, H2:H2] | [5.5, 6.5]", Show(result[0]) + " | " + Show(result[1]));

            // A single loop row gives two empty outputs.
            result = Convert(tear, A(A("i1", "H1", "B1")), blocks);
            Assert.Equal("[]", Show(result[0]));
            Assert.Equal("[]", Show(result[1]));
        }
    }
}
