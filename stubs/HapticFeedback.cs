// Stand-in for CandyCoded.HapticFeedback: the level script only names the namespace.
namespace CandyCoded.HapticFeedback {
}
