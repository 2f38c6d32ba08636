// The model swapper is built from one copy, IFSCL.AbstractWorld.LG_3dSwap (AbstractWorld/LG_3dSwap.cs),
// which holds every member its callers use (SetCharacterModel, ClearModel, SetShadowMode,
// skinnedMeshesBeingLoaded, ...). The callers in the other IFSCL namespaces name it without a using;
// this alias points them there. The IFSCL.LG_3dSwap pieces (LG_3dSwap*.cs here) repeat it and stay out.
global using LG_3dSwap = IFSCL.AbstractWorld.LG_3dSwap;
