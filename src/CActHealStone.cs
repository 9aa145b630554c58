/*
 * Plain mutable holder pairing a bool flag with a CModel, with no behavior beyond its empty
 * constructor.
 */
using UnityEngine;

public class CActHealStone {
  public bool m_flag;
  public CModel m_model;
  public CActHealStone(){}
}
