#pragma warning disable 1591

namespace tk2dRuntime {
// Interface for managing SpriteCollection editor data asynchronously.
public interface ISpriteCollectionForceBuild {
// Returns true if this manager uses the specified sprite collection
bool UsesSpriteCollection(tk2dSpriteCollectionData spriteCollection);

// Forcibly builds and persists the sprite collection data
// This can be used to persist data before asset post processing code
// imports a sprite collection
void ForceBuild();
}
}
#pragma warning restore 1591
