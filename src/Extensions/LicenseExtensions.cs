/*
 * Issues and checks a license token bound to a machine. Create wraps an encrypted start/end date
 * pair, together with drive and machine claims, into a token that expires after the license
 * length, and saves it to the licenses file. Loaded reads that token back into a status model.
 * Valide rejects an inactive license and then checks the machine or drive claim. The static
 * constructor runs CreateDemo once, turning a demo file into a 90-day license when no license file
 * exists yet.
 */
using DRADANOR.LibDomain.Informations;
using DRADANOR.LibDomain.Types;
using DRADANOR.LibDomain.Utils;
using System;
using System.Collections.Generic;
using System.Security.Claims;

namespace DRADANOR.LibDomain.Extensions
{
    public static class LicenseExtensions
    {
        private const string AppKey = "<APP_KEY>";
        private const string LicenseInvalid = "License invalid";
        private const string LicenseExpired = "License expired";

        private const int DaysExpire = 120;

        static LicenseExtensions()
        {
            CreateDemo();
        }

        public static string GetFileName(string fileNamePar = default)
        {
            var fileName = PathUtil.GetPath(null, "licenses", fileNamePar ?? "execute.json", true);
            return fileName;
        }

        public static object Create(
            int daysExpire = default,
            DateTime startDate = default,
            DateTime endDate = default,
            string driveInfoPar = default,
            string machineNamePar = default
        )
        {
            #region Set DaysExpire

            // A zero or omitted length falls back to 120 days.
            if (daysExpire.Equals(default)) daysExpire = DaysExpire;

            #endregion

            #region Set Days Range

            if (startDate.Equals(default)) startDate = DateTime.Today;
            if (endDate.Equals(default))
                endDate = startDate.AddDays(daysExpire).AddDays(1).AddSeconds(-1);
            else daysExpire = (int)(endDate - startDate).TotalDays;

            #endregion

            #region Create licenseToken

            var license = LicenseModel.New(
                startDate,
                endDate
            );
            var licenseContent = license.GetJson();
            var licenseToken = licenseContent.EncryptAES();

            #endregion

            #region Create token

            var driveInfo = driveInfoPar ?? DriveInfoExtensions.GetDriveInfo();
            var machineName = machineNamePar ?? MachineExtensions.GetMachineName();

            var claims = new List<Claim>();
            claims.SetValue(AccessorType.License, licenseToken);
            claims.SetValue(AccessorType.DriveInfo, driveInfo);
            claims.SetValue(AccessorType.MachineName, machineName);

            var validFor = TimeSpan.FromDays(daysExpire);
            var token = TokenUtil.Encode(
                claims,
                validFor: validFor
            );

            #endregion

            // Only a call without a drive value writes the default license file and returns null;
            // passing a drive value returns the token unsaved.
            if (driveInfoPar == default) GetFileName().SaveFile(token);

            return driveInfoPar != default ? token : default;
        }

        public static object Valide(string token = default)
        {
            var licenseStatus = Loaded(token);

            CheckUtil.That(!licenseStatus.License.IsActive(), "licenseStatus", LicenseExpired);

            // The machine-name claim takes precedence; the drive claim is checked only when the
            // machine name is empty.
            if (licenseStatus.MachineName.NotEmpty())
                licenseStatus.MachineName.CheckMachineName();
            else
                licenseStatus.DriveInfo.CheckDriveInfo();

            return default;
        }

        public static LicenseStatusModel Loaded(string token = default)
        {
            token ??= GetFileName().LoadFile();

            // Each CheckUtil.That call here is given the failing condition and its message; a
            // default token is reported as an invalid license.
            CheckUtil.That(token.IsDefault(), "token", LicenseInvalid);

            var claims = ClaimsModel.New(TokenUtil.Decode(token));
            CheckUtil.That(claims.IsDefault(), "licenseToken", LicenseInvalid);

            var licenseToken = claims[AccessorType.License];
            var licenseContent = licenseToken.DecryptAES();

            var license = licenseContent.GetObjectFromJson<LicenseModel>();

            var driveInfo = claims[AccessorType.DriveInfo];
            var machineName = claims[AccessorType.MachineName];

            var result = LicenseStatusModel.New(license, driveInfo, machineName);
            return result;
        }

        public static bool IsActive(this LicenseModel license)
        {
            var active = true;

            // Today is midnight, so a license ending at 23:59:59 on day D stays active all of day
            // D and lapses on day D+1.
            ClasseUtil.That(license.StartDate > DateTime.Today, () => { active = false; });
            ClasseUtil.That(license.EndDate < DateTime.Today, () => { active = false; });


            return active;
        }

        public static void CreateDemo()
        {
            var loadFile = GetFileName().LoadFile();
            if (loadFile.NotEmpty()) return;

            var fileNameDemo = GetFileName("execute.demo.json");
            var loadFileDemo = fileNameDemo.LoadFile();
            if (loadFileDemo.IsEmpty()) return;

            var base64Str = loadFileDemo.Base64Decode();
            CheckUtil.That(!AppKey.Equals(base64Str), "content", "token demo invalido");

            // Deleting the demo file before writing the license means a later run finds no demo
            // left to convert.
            fileNameDemo.DeleteFile();

            Create(daysExpire: 90);
        }

    }
}
