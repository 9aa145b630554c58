/// <summary>
/// Particle ids, read as Int16: the index of CActParticleName.s_act_particle_name_tbl. No value is
/// named in code.
/// </summary>
public enum ACT_PTC : short
{
}
