/*
 * Plain mutable state for one item box with no methods of its own: a flag, a model, a time value,
 * a speed vector, a speed rate, a wait count and m_pl_idx.
 */
using UnityEngine;

public class CActItemBox {
  public bool     m_flag;
  public CModel   m_model;
  public float    m_time;
  public Vector3  m_speed;
  public int      m_pl_idx;
  public float    m_speed_rate;
  public int      m_wait_count;
  public CActItemBox(){}
}
