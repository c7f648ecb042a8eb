/*
 * Declares six int-backed enums of modes and quality levels, numbered from zero in declared order,
 * for color correction, sun shafts, lens flare and depth-of-field settings.
 */
using UnityEngine;
public enum ColorCorrectionMode : int{
    Simple = 0,
    Advanced = 1,
}
public enum SunShaftsResolution : int{
    Low = 0,
    Normal = 1,
    High = 2,
}
public enum LensflareStyle : int{
    Ghosting = 0,
    Hollywood = 1,
    Combined = 2,
}
public enum DofQualitySetting : int{
    Low = 0,
    Medium = 1,
    High = 2,
}
public enum DofResolutionSetting : int{
    Low = 0,
    Normal = 1,
    High = 2,
}
public enum TweakMode : int{
    Simple = 0,
    Advanced = 1,
}
