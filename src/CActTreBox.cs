/*
 * Plain mutable holder pairing a bool flag with a CModel, with no behavior of its own.
 */
using UnityEngine;

public class CActTreBox {
  public bool     m_flag;
  public CModel   m_model;
  public CActTreBox(){}
}
