/*
 * Builds an ApplicationInfo from a given third-party folder path string.
 */
using System;

namespace SyriFen.ErrorReporting
{
    public interface IApplicationInfoBuilder
    {
        ApplicationInfo BuildApplicationInfo(String thirdPartyFolder);
    }
}
