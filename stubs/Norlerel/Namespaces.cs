// Stand-in for the external Norlerel and Policy libraries: the game only imports these namespaces
// (using Norlerel; / using Policy;) and uses none of their members.
namespace Norlerel { }

namespace Policy { }
