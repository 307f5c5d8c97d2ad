// Stand-in for the VacuumShaders Curved World package: the game only has `using VacuumShaders.CurvedWorld;`, so the
// namespace only needs to exist.
namespace VacuumShaders.CurvedWorld
{
}
