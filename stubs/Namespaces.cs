// Stands in for the namespaces of third-party kits that the code names only in using directives
// (P31RestKit, P31Kit, ParticleStudio, SHARED, cutil.net); nothing in them is used.
// A namespace exists only with a type in it, hence one empty marker class in each.

namespace P31RestKit { internal class P31RestKitMarker { } }
namespace P31RestKit.MiniJSON { internal class MiniJSONMarker { } }
namespace P31Kit.cls { internal class P31KitClsMarker { } }
namespace P31Kit.OvrPopup { internal class OvrPopupMarker { } }
namespace ParticleStudio { internal class ParticleStudioMarker { } }
namespace SHARED { internal class SharedMarker { } }
namespace cutil.net { internal class CutilNetMarker { } }
