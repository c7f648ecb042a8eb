using UnityEngine;
[System.Serializable]
public enum ColorCorrectionMode : int{
    Simple = 0,
    Advanced = 1,
}
[System.Serializable]
public enum SunShaftsResolution : int{
    Low = 0,
    Normal = 1,
    High = 2,
}
[System.Serializable]
public enum LensflareStyle : int{
    Ghosting = 0,
    Hollywood = 1,
    Combined = 2,
}
[System.Serializable]
public enum DofQualitySetting : int{
    Low = 0,
    Medium = 1,
    High = 2,
}
[System.Serializable]
public enum DofResolutionSetting : int{
    Low = 0,
    Normal = 1,
    High = 2,
}
[System.Serializable]
public enum TweakMode : int{
    Simple = 0,
    Advanced = 1,
}
