// Stand-in for plugins the scripts only import (ArabicSupport, NGUI's AnimationOrTween, Stores):
// empty namespaces.
namespace ArabicSupport { }
namespace AnimationOrTween { }
namespace Stores { }
