// Stands in for the Unity Sample Assets namespaces that `using` lines name but whose types the
// scripts do not use. A namespace exists only with a type in it, so each holds one placeholder.
namespace UnitySampleAssets {
	internal class NamespacePlaceholder { }
}

namespace UnitySampleAssets.Utility {
	internal class NamespacePlaceholder { }
}

namespace UnitySampleAssets.Characters.ThirdPerson {
	internal class NamespacePlaceholder { }
}
