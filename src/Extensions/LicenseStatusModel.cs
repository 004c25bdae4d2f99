/*
 * Pairs a license with the drive and machine claims it was issued for. Status is computed once in
 * New from IsActive, so it does not follow later date changes.
 */
namespace DRADANOR.LibDomain.Extensions
{
    public class LicenseStatusModel
    {

        public LicenseModel License { get; set; }
        public LicenseType Status { get; set; }
        public string DriveInfo { get; set; }
        public string MachineName { get; set; }
        public static LicenseStatusModel New(LicenseModel license, string driveInfo = null, string machineName = null)
        => new LicenseStatusModel()
        {
            License = license,
            Status = license.IsActive() ? LicenseType.Active : LicenseType.Expired,
            DriveInfo = driveInfo,
            MachineName = machineName
        };
    }
}
