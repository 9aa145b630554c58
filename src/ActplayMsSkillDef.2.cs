using UnityEngine;
using TypeWriter.Compression;
using TypeWriter.Serialization;
using Converter;
using Serializer;
using FeatureServer;
using UIButtonColor = MultipleImgUIButton;

public partial class ActplayMsSkillDef
{
}
