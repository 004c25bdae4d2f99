/*
 * Tests a ConsFlag value for single flags and builds a flag set from a request object's ignore
 * markers.
 */
using DRADANOR.LibDomain.Attributes;
using DRADANOR.LibDomain.Extensions;
using DRADANOR.LibDomain.Utils;
using System.Collections.Generic;

namespace DRADANOR.LibDomain.Consumers
{
    public static class ConsFlagExtensions
    {
        public static bool IsRenoveAuth(this ConsFlag flags) => flags.InFlags(ConsFlag.RenoveAuth);

        public static bool IsNoStatus(this ConsFlag flags) => flags.InFlags(ConsFlag.NoStatus);

        public static bool IsNoWait(this ConsFlag flags) => flags.InFlags(ConsFlag.NoWait);

        public static bool IsNoRepeat(this ConsFlag flags) => flags.InFlags(ConsFlag.NoRepeat);

        public static bool IsConvertJson(this ConsFlag flags) => flags.InFlags(ConsFlag.ConvertJson);

        public static ConsFlag GetConsFlag(this object request)
        {

            // Starts from NotInf and adds one flag per marker that holds true, so ignore-repeat
            // plus ignore-wait gives NotInf with NoRepeat and NoWait; RenoveAuth and ConvertJson
            // are never set here.
            var value = ConsFlag.NotInf;
            if (request.IsIgnoreRepeat().IsTrue())
                value = value.AddRange(ConsFlag.NoRepeat);
            if (request.IsIgnoreStatus().IsTrue())
                value = value.AddRange(ConsFlag.NoStatus);
            if (request.IsIgnoreWait().IsTrue())
                value = value.AddRange(ConsFlag.NoWait);
            return value;
        }
    }
}
