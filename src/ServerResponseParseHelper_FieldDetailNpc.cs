/*
 * Converts a tree of string-keyed dictionaries and object lists into typed records for NPC
 * details, field bookmarks, tower and castle lists, field and ground-view data, battle skits and
 * NPC unit data. Each record type has a private Core method that copies named keys into the
 * target's fields. Three public entry points sit on top of it: they look up a key in the parent
 * dictionary and build a single record, an array or a jagged array, calling Core on every child
 * dictionary. One StringBuilder is passed by reference through every level, and each missing
 * lookup key appends a "convert error <key>" line while leaving the target as it was. Nested
 * records chain these entry points, so a battle skit pulls in its info array and a unit base
 * record descends through event lists to unit info.
 */
using System.Collections.Generic;
using System.Text;
public partial class ServerResponseParseHelper {
/// <summary>
/// Reads thirteen scalar keys and then the join_list array from a dictionary that is already the
/// NPC detail's own object, not its parent. Each call writes straight into target through ref. The
/// calls run in sequence with no early return, so anything the helpers append lands in the shared
/// builder in this key order, with join_list last.
/// </summary>
private static void ParseStruct_SSvNPCDetail_Core(Dictionary<string, object> dictionary, ref SSvNPCDetail target, ref StringBuilder stringBuilder) {

// uniq_id, find_tm and limit_tm are read with ParseLong, while the other numeric keys use
// ParseInt.
ParseLong(dictionary, "uniq_id", ref target.uniq_id, ref stringBuilder);

ParseInt(dictionary, "field_id", ref target.field_id, ref stringBuilder);

ParseString(dictionary, "find_user_name", ref target.find_user_name, ref stringBuilder);

ParseLong(dictionary, "find_tm", ref target.find_tm, ref stringBuilder);

ParseLong(dictionary, "limit_tm", ref target.limit_tm, ref stringBuilder);

ParseInt(dictionary, "event_id", ref target.event_id, ref stringBuilder);

ParseInt(dictionary, "grade", ref target.grade, ref stringBuilder);

ParseInt(dictionary, "ace_pilot_lv", ref target.ace_pilot_lv, ref stringBuilder);

ParseInt(dictionary, "unit_hp_now", ref target.unit_hp_now, ref stringBuilder);

ParseInt(dictionary, "unit_hp_max", ref target.unit_hp_max, ref stringBuilder);

ParseInt(dictionary, "ace_pilot_id", ref target.ace_pilot_id, ref stringBuilder);

ParseInt(dictionary, "ace_ride_monster_id", ref target.ace_ride_monster_id, ref stringBuilder);

ParseInt(dictionary, "public_type", ref target.public_type, ref stringBuilder);

// The nested join_list array shares the builder, so any line it adds follows those from the scalar
// keys above.
ParseStructArray_SSvNPCJoinInfo(dictionary, "join_list", ref target.join_list, ref stringBuilder);
}
/// <summary>
/// Looks up stName in the parent, replaces target with a fresh instance and fills it from the child
/// dictionary. Replacing first means that any field the Core pass leaves unset holds the new
/// instance's value rather than a leftover from what target held before. When stName is absent,
/// target keeps its old value and only the error line is added, so target alone does not show
/// whether parsing happened.
/// </summary>
public static void ParseStruct_SSvNPCDetail(Dictionary<string, object> dictionary, string stName, ref SSvNPCDetail target, ref StringBuilder stringBuilder) {
if (dictionary.ContainsKey(stName)) {
target = new SSvNPCDetail();
// The value under stName must be a Dictionary<string, object>. Any other non-null type throws
// InvalidCastException here, after target has already been replaced. A null value casts to null
// and is passed to Core as is.
Dictionary<string, object> childDictionary = (Dictionary<string, object>) dictionary[stName];
ParseStruct_SSvNPCDetail_Core(childDictionary, ref target, ref stringBuilder);
}else {
// AppendLine adds a line terminator, so two missing keys a and b give "convert error a" and
// "convert error b" on separate lines. The message names only the key, not the enclosing record.
stringBuilder.AppendLine("convert error " + stName);
}
}
/// <summary>
/// Builds one element per list entry. A list of three dictionaries gives target a new array of
/// length 3, with elements 0, 1 and 2 filled from those dictionaries in list order. An empty list
/// gives a zero-length array, not null. Any previous array is replaced, not reused.
/// </summary>
public static void ParseStructArray_SSvNPCDetail(Dictionary<string, object> dictionary, string stName, ref SSvNPCDetail[] target, ref StringBuilder stringBuilder) {
if (dictionary.ContainsKey(stName)) {
// A null value here makes tempArray null, so the Count read below throws NullReferenceException. A
// value of another type throws InvalidCastException.
List<object> tempArray = (List<object>)dictionary[stName];
target = new SSvNPCDetail[tempArray.Count];
int index = 0;
foreach (object currentValue in tempArray) {
// Each slot gets a fresh instance before Core runs. Passing ref target[index] lets Core write into
// the slot itself, which matters if the record is a value type, because a copy would be filled and
// then lost.
target[index] = new SSvNPCDetail();
// Every list entry must be a dictionary. One entry of another type throws partway through the
// loop, leaving the caller's variable already pointing at a partly filled array, since target was
// assigned through ref before the loop.
Dictionary<string, object> childDictionary = (Dictionary<string, object>) currentValue;
ParseStruct_SSvNPCDetail_Core(childDictionary, ref target[index], ref stringBuilder);
// index follows the foreach position, so list entry i lands in slot i.
index++;
}
}else {
stringBuilder.AppendLine("convert error " + stName);
}
}
/// <summary>
/// Builds a jagged array from a list of lists. For [[d1, d2], []], the outer array has length 2,
/// target[0] holds two records read from d1 and d2, and target[1] is a zero-length array. Each row
/// is sized from its own list, so rows may differ in length.
/// </summary>
public static void ParseStructArrayArray_SSvNPCDetail(Dictionary<string, object> dictionary, string stName, ref SSvNPCDetail[][] target, ref StringBuilder stringBuilder) {
if (dictionary.ContainsKey(stName)) {
List<object> tempArrayArray = (List<object>)dictionary[stName];
target = new SSvNPCDetail[tempArrayArray.Count][];
int index = 0;
// The explicit List<object> element type casts each outer entry. A non-list entry throws
// InvalidCastException, and a null entry passes the cast but then throws at tempArray.Count.
foreach (List<object> tempArray in tempArrayArray) {
target[index] = new SSvNPCDetail[tempArray.Count];
// tempIndex restarts at zero for each row while index counts rows, so each pair addresses element
// tempIndex of row index.
int tempIndex = 0;
foreach (object currentValue in tempArray) {
target[index][tempIndex] = new SSvNPCDetail();
Dictionary<string, object> childDictionary = (Dictionary<string, object>) currentValue;
ParseStruct_SSvNPCDetail_Core(childDictionary, ref target[index][tempIndex], ref stringBuilder);
tempIndex++;
}
index++;
}
}else {
stringBuilder.AppendLine("convert error " + stName);
}
}
/// <summary>
/// Fills a bookmark from slot_id, field_id and name, in that order.
/// </summary>
private static void ParseStruct_SSvFieldBookmark_Core(Dictionary<string, object> dictionary, ref SSvFieldBookmark target, ref StringBuilder stringBuilder) {

ParseInt(dictionary, "slot_id", ref target.slot_id, ref stringBuilder);

ParseInt(dictionary, "field_id", ref target.field_id, ref stringBuilder);

ParseString(dictionary, "name", ref target.name, ref stringBuilder);
}
/// <summary>
/// Given a parent whose "bm" entry is a dictionary holding slot_id, field_id and name, calling this
/// with stName "bm" makes target a new bookmark with those fields read. On a parent without "bm",
/// target is left alone and "convert error bm" is logged.
/// </summary>
public static void ParseStruct_SSvFieldBookmark(Dictionary<string, object> dictionary, string stName, ref SSvFieldBookmark target, ref StringBuilder stringBuilder) {
if (dictionary.ContainsKey(stName)) {
target = new SSvFieldBookmark();
Dictionary<string, object> childDictionary = (Dictionary<string, object>) dictionary[stName];
ParseStruct_SSvFieldBookmark_Core(childDictionary, ref target, ref stringBuilder);
}else {
stringBuilder.AppendLine("convert error " + stName);
}
}
/// <summary>
/// Lines from every element go into one builder, and this method adds no element index to them.
/// </summary>
public static void ParseStructArray_SSvFieldBookmark(Dictionary<string, object> dictionary, string stName, ref SSvFieldBookmark[] target, ref StringBuilder stringBuilder) {
if (dictionary.ContainsKey(stName)) {
List<object> tempArray = (List<object>)dictionary[stName];
target = new SSvFieldBookmark[tempArray.Count];
int index = 0;
foreach (object currentValue in tempArray) {
target[index] = new SSvFieldBookmark();
Dictionary<string, object> childDictionary = (Dictionary<string, object>) currentValue;
ParseStruct_SSvFieldBookmark_Core(childDictionary, ref target[index], ref stringBuilder);
index++;
}
}else {
stringBuilder.AppendLine("convert error " + stName);
}
}
/// <summary>
/// Rows are allocated one at a time as the outer list is walked. A throw while reading row 2 leaves
/// rows 0 and 1 complete and every row after 2 still null, in an array the caller already holds.
/// </summary>
public static void ParseStructArrayArray_SSvFieldBookmark(Dictionary<string, object> dictionary, string stName, ref SSvFieldBookmark[][] target, ref StringBuilder stringBuilder) {
if (dictionary.ContainsKey(stName)) {
List<object> tempArrayArray = (List<object>)dictionary[stName];
target = new SSvFieldBookmark[tempArrayArray.Count][];
int index = 0;
foreach (List<object> tempArray in tempArrayArray) {
target[index] = new SSvFieldBookmark[tempArray.Count];
int tempIndex = 0;
foreach (object currentValue in tempArray) {
target[index][tempIndex] = new SSvFieldBookmark();
Dictionary<string, object> childDictionary = (Dictionary<string, object>) currentValue;
ParseStruct_SSvFieldBookmark_Core(childDictionary, ref target[index][tempIndex], ref stringBuilder);
tempIndex++;
}
index++;
}
}else {
stringBuilder.AppendLine("convert error " + stName);
}
}
/// <summary>
/// Reads five keys in order: tower_name, field_id, is_lack_siege_pt, nation_id and
/// defend_nation_id. nation_id and defend_nation_id are separate keys with separate calls.
/// </summary>
private static void ParseStruct_SSvFieldTowerImpList_Core(Dictionary<string, object> dictionary, ref SSvFieldTowerImpList target, ref StringBuilder stringBuilder) {

ParseString(dictionary, "tower_name", ref target.tower_name, ref stringBuilder);

ParseInt(dictionary, "field_id", ref target.field_id, ref stringBuilder);

ParseInt(dictionary, "is_lack_siege_pt", ref target.is_lack_siege_pt, ref stringBuilder);

ParseInt(dictionary, "nation_id", ref target.nation_id, ref stringBuilder);

ParseInt(dictionary, "defend_nation_id", ref target.defend_nation_id, ref stringBuilder);
}
/// <summary>
/// Because target is replaced before the cast, a failing cast leaves the caller with a fresh,
/// unfilled record rather than the previous one.
/// </summary>
public static void ParseStruct_SSvFieldTowerImpList(Dictionary<string, object> dictionary, string stName, ref SSvFieldTowerImpList target, ref StringBuilder stringBuilder) {
if (dictionary.ContainsKey(stName)) {
target = new SSvFieldTowerImpList();
Dictionary<string, object> childDictionary = (Dictionary<string, object>) dictionary[stName];
ParseStruct_SSvFieldTowerImpList_Core(childDictionary, ref target, ref stringBuilder);
}else {
stringBuilder.AppendLine("convert error " + stName);
}
}
/// <summary>
/// The array is allocated before any element is read, so all Count slots exist even if the loop
/// stops early. Slots past the failure keep the array's default element value: null for a class, a
/// default instance for a struct.
/// </summary>
public static void ParseStructArray_SSvFieldTowerImpList(Dictionary<string, object> dictionary, string stName, ref SSvFieldTowerImpList[] target, ref StringBuilder stringBuilder) {
if (dictionary.ContainsKey(stName)) {
List<object> tempArray = (List<object>)dictionary[stName];
target = new SSvFieldTowerImpList[tempArray.Count];
int index = 0;
foreach (object currentValue in tempArray) {
target[index] = new SSvFieldTowerImpList();
Dictionary<string, object> childDictionary = (Dictionary<string, object>) currentValue;
ParseStruct_SSvFieldTowerImpList_Core(childDictionary, ref target[index], ref stringBuilder);
index++;
}
}else {
stringBuilder.AppendLine("convert error " + stName);
}
}
/// <summary>
/// target is reassigned as soon as the key is found, so even a parse that throws later has already
/// replaced the caller's earlier jagged array.
/// </summary>
public static void ParseStructArrayArray_SSvFieldTowerImpList(Dictionary<string, object> dictionary, string stName, ref SSvFieldTowerImpList[][] target, ref StringBuilder stringBuilder) {
if (dictionary.ContainsKey(stName)) {
List<object> tempArrayArray = (List<object>)dictionary[stName];
target = new SSvFieldTowerImpList[tempArrayArray.Count][];
int index = 0;
foreach (List<object> tempArray in tempArrayArray) {
target[index] = new SSvFieldTowerImpList[tempArray.Count];
int tempIndex = 0;
foreach (object currentValue in tempArray) {
target[index][tempIndex] = new SSvFieldTowerImpList();
Dictionary<string, object> childDictionary = (Dictionary<string, object>) currentValue;
ParseStruct_SSvFieldTowerImpList_Core(childDictionary, ref target[index][tempIndex], ref stringBuilder);
tempIndex++;
}
index++;
}
}else {
stringBuilder.AppendLine("convert error " + stName);
}
}
/// <summary>
/// Only two keys are read, field_id and then user_name, both unconditionally.
/// </summary>
private static void ParseStruct_SSvFieldAlCastleList_Core(Dictionary<string, object> dictionary, ref SSvFieldAlCastleList target, ref StringBuilder stringBuilder) {

ParseInt(dictionary, "field_id", ref target.field_id, ref stringBuilder);

ParseString(dictionary, "user_name", ref target.user_name, ref stringBuilder);
}
/// <summary>
/// ContainsKey treats a key that is present with a null value as found. In that case target is
/// still replaced and a null child is handed to Core.
/// </summary>
public static void ParseStruct_SSvFieldAlCastleList(Dictionary<string, object> dictionary, string stName, ref SSvFieldAlCastleList target, ref StringBuilder stringBuilder) {
if (dictionary.ContainsKey(stName)) {
target = new SSvFieldAlCastleList();
Dictionary<string, object> childDictionary = (Dictionary<string, object>) dictionary[stName];
ParseStruct_SSvFieldAlCastleList_Core(childDictionary, ref target, ref stringBuilder);
}else {
stringBuilder.AppendLine("convert error " + stName);
}
}
/// <summary>
/// The length comes from the list itself, not from any count value in the data.
/// </summary>
public static void ParseStructArray_SSvFieldAlCastleList(Dictionary<string, object> dictionary, string stName, ref SSvFieldAlCastleList[] target, ref StringBuilder stringBuilder) {
if (dictionary.ContainsKey(stName)) {
List<object> tempArray = (List<object>)dictionary[stName];
target = new SSvFieldAlCastleList[tempArray.Count];
int index = 0;
foreach (object currentValue in tempArray) {
target[index] = new SSvFieldAlCastleList();
Dictionary<string, object> childDictionary = (Dictionary<string, object>) currentValue;
ParseStruct_SSvFieldAlCastleList_Core(childDictionary, ref target[index], ref stringBuilder);
index++;
}
}else {
stringBuilder.AppendLine("convert error " + stName);
}
}
/// <summary>
/// An empty outer list gives a zero-length jagged array. An outer list of empty lists gives rows
/// that are all zero-length, never null.
/// </summary>
public static void ParseStructArrayArray_SSvFieldAlCastleList(Dictionary<string, object> dictionary, string stName, ref SSvFieldAlCastleList[][] target, ref StringBuilder stringBuilder) {
if (dictionary.ContainsKey(stName)) {
List<object> tempArrayArray = (List<object>)dictionary[stName];
target = new SSvFieldAlCastleList[tempArrayArray.Count][];
int index = 0;
foreach (List<object> tempArray in tempArrayArray) {
target[index] = new SSvFieldAlCastleList[tempArray.Count];
int tempIndex = 0;
foreach (object currentValue in tempArray) {
target[index][tempIndex] = new SSvFieldAlCastleList();
Dictionary<string, object> childDictionary = (Dictionary<string, object>) currentValue;
ParseStruct_SSvFieldAlCastleList_Core(childDictionary, ref target[index][tempIndex], ref stringBuilder);
tempIndex++;
}
index++;
}
}else {
stringBuilder.AppendLine("convert error " + stName);
}
}
/// <summary>
/// Reads detail_type and name, then the four gains (gain_coin, gain_oil, gain_iron, gain_dp), each
/// in its own call with no condition between them.
/// </summary>
private static void ParseStruct_SSvFieldDetailBaseData_Core(Dictionary<string, object> dictionary, ref SSvFieldDetailBaseData target, ref StringBuilder stringBuilder) {

ParseInt(dictionary, "detail_type", ref target.detail_type, ref stringBuilder);

ParseString(dictionary, "name", ref target.name, ref stringBuilder);

ParseInt(dictionary, "gain_coin", ref target.gain_coin, ref stringBuilder);

ParseInt(dictionary, "gain_oil", ref target.gain_oil, ref stringBuilder);

ParseInt(dictionary, "gain_iron", ref target.gain_iron, ref stringBuilder);

ParseInt(dictionary, "gain_dp", ref target.gain_dp, ref stringBuilder);
}
/// <summary>
/// A null stName makes ContainsKey throw ArgumentNullException before anything is written or
/// logged.
/// </summary>
public static void ParseStruct_SSvFieldDetailBaseData(Dictionary<string, object> dictionary, string stName, ref SSvFieldDetailBaseData target, ref StringBuilder stringBuilder) {
if (dictionary.ContainsKey(stName)) {
target = new SSvFieldDetailBaseData();
Dictionary<string, object> childDictionary = (Dictionary<string, object>) dictionary[stName];
ParseStruct_SSvFieldDetailBaseData_Core(childDictionary, ref target, ref stringBuilder);
}else {
stringBuilder.AppendLine("convert error " + stName);
}
}
/// <summary>
/// Keys in a child dictionary other than the six that Core names are ignored, since Core reads only
/// those.
/// </summary>
public static void ParseStructArray_SSvFieldDetailBaseData(Dictionary<string, object> dictionary, string stName, ref SSvFieldDetailBaseData[] target, ref StringBuilder stringBuilder) {
if (dictionary.ContainsKey(stName)) {
List<object> tempArray = (List<object>)dictionary[stName];
target = new SSvFieldDetailBaseData[tempArray.Count];
int index = 0;
foreach (object currentValue in tempArray) {
target[index] = new SSvFieldDetailBaseData();
Dictionary<string, object> childDictionary = (Dictionary<string, object>) currentValue;
ParseStruct_SSvFieldDetailBaseData_Core(childDictionary, ref target[index], ref stringBuilder);
index++;
}
}else {
stringBuilder.AppendLine("convert error " + stName);
}
}
/// <summary>
/// For [[x], [y, z]], target[0] has length 1 and target[1] has length 2, with y and z kept in that
/// order.
/// </summary>
public static void ParseStructArrayArray_SSvFieldDetailBaseData(Dictionary<string, object> dictionary, string stName, ref SSvFieldDetailBaseData[][] target, ref StringBuilder stringBuilder) {
if (dictionary.ContainsKey(stName)) {
List<object> tempArrayArray = (List<object>)dictionary[stName];
target = new SSvFieldDetailBaseData[tempArrayArray.Count][];
int index = 0;
foreach (List<object> tempArray in tempArrayArray) {
target[index] = new SSvFieldDetailBaseData[tempArray.Count];
int tempIndex = 0;
foreach (object currentValue in tempArray) {
target[index][tempIndex] = new SSvFieldDetailBaseData();
Dictionary<string, object> childDictionary = (Dictionary<string, object>) currentValue;
ParseStruct_SSvFieldDetailBaseData_Core(childDictionary, ref target[index][tempIndex], ref stringBuilder);
tempIndex++;
}
index++;
}
}else {
stringBuilder.AppendLine("convert error " + stName);
}
}
/// <summary>
/// Reads view_type and then type, each through ParseInt with the shared builder.
/// </summary>
private static void ParseStruct_SSvGroundViewBaseData_Core(Dictionary<string, object> dictionary, ref SSvGroundViewBaseData target, ref StringBuilder stringBuilder) {

ParseInt(dictionary, "view_type", ref target.view_type, ref stringBuilder);

ParseInt(dictionary, "type", ref target.type, ref stringBuilder);
}
/// <summary>
/// The lookup is only one level deep: stName must be a direct key of the given dictionary, not a
/// path into deeper levels.
/// </summary>
public static void ParseStruct_SSvGroundViewBaseData(Dictionary<string, object> dictionary, string stName, ref SSvGroundViewBaseData target, ref StringBuilder stringBuilder) {
if (dictionary.ContainsKey(stName)) {
target = new SSvGroundViewBaseData();
Dictionary<string, object> childDictionary = (Dictionary<string, object>) dictionary[stName];
ParseStruct_SSvGroundViewBaseData_Core(childDictionary, ref target, ref stringBuilder);
}else {
stringBuilder.AppendLine("convert error " + stName);
}
}
/// <summary>
/// Ground-view entries follow the same one-slot-per-entry mapping, so their data order is kept in
/// the array.
/// </summary>
public static void ParseStructArray_SSvGroundViewBaseData(Dictionary<string, object> dictionary, string stName, ref SSvGroundViewBaseData[] target, ref StringBuilder stringBuilder) {
if (dictionary.ContainsKey(stName)) {
List<object> tempArray = (List<object>)dictionary[stName];
target = new SSvGroundViewBaseData[tempArray.Count];
int index = 0;
foreach (object currentValue in tempArray) {
target[index] = new SSvGroundViewBaseData();
Dictionary<string, object> childDictionary = (Dictionary<string, object>) currentValue;
ParseStruct_SSvGroundViewBaseData_Core(childDictionary, ref target[index], ref stringBuilder);
index++;
}
}else {
stringBuilder.AppendLine("convert error " + stName);
}
}
/// <summary>
/// Throws from any row escape to the caller, and nothing here catches them or writes them to the
/// builder; only a missing stName is logged.
/// </summary>
public static void ParseStructArrayArray_SSvGroundViewBaseData(Dictionary<string, object> dictionary, string stName, ref SSvGroundViewBaseData[][] target, ref StringBuilder stringBuilder) {
if (dictionary.ContainsKey(stName)) {
List<object> tempArrayArray = (List<object>)dictionary[stName];
target = new SSvGroundViewBaseData[tempArrayArray.Count][];
int index = 0;
foreach (List<object> tempArray in tempArrayArray) {
target[index] = new SSvGroundViewBaseData[tempArray.Count];
int tempIndex = 0;
foreach (object currentValue in tempArray) {
target[index][tempIndex] = new SSvGroundViewBaseData();
Dictionary<string, object> childDictionary = (Dictionary<string, object>) currentValue;
ParseStruct_SSvGroundViewBaseData_Core(childDictionary, ref target[index][tempIndex], ref stringBuilder);
tempIndex++;
}
index++;
}
}else {
stringBuilder.AppendLine("convert error " + stName);
}
}
/// <summary>
/// Holds battle_skit_type and skit_id for one info entry. ParseStruct_SSvBattleSkit_Core reads its
/// info array of these through ParseStructArray_SSvBattleSkitInfo.
/// </summary>
private static void ParseStruct_SSvBattleSkitInfo_Core(Dictionary<string, object> dictionary, ref SSvBattleSkitInfo target, ref StringBuilder stringBuilder) {

ParseInt(dictionary, "battle_skit_type", ref target.battle_skit_type, ref stringBuilder);

ParseInt(dictionary, "skit_id", ref target.skit_id, ref stringBuilder);
}
public static void ParseStruct_SSvBattleSkitInfo(Dictionary<string, object> dictionary, string stName, ref SSvBattleSkitInfo target, ref StringBuilder stringBuilder) {
if (dictionary.ContainsKey(stName)) {
target = new SSvBattleSkitInfo();
Dictionary<string, object> childDictionary = (Dictionary<string, object>) dictionary[stName];
ParseStruct_SSvBattleSkitInfo_Core(childDictionary, ref target, ref stringBuilder);
}else {
stringBuilder.AppendLine("convert error " + stName);
}
}
/// <summary>
/// Called from the battle skit Core with the key "info", so a skit without that key logs "convert
/// error info" and leaves target.info as the fresh record gave it.
/// </summary>
public static void ParseStructArray_SSvBattleSkitInfo(Dictionary<string, object> dictionary, string stName, ref SSvBattleSkitInfo[] target, ref StringBuilder stringBuilder) {
if (dictionary.ContainsKey(stName)) {
List<object> tempArray = (List<object>)dictionary[stName];
target = new SSvBattleSkitInfo[tempArray.Count];
int index = 0;
foreach (object currentValue in tempArray) {
target[index] = new SSvBattleSkitInfo();
Dictionary<string, object> childDictionary = (Dictionary<string, object>) currentValue;
ParseStruct_SSvBattleSkitInfo_Core(childDictionary, ref target[index], ref stringBuilder);
index++;
}
}else {
stringBuilder.AppendLine("convert error " + stName);
}
}
/// <summary>
/// Row and column counts come only from the nested lists, so an outer list of two rows with one and
/// three entries yields lengths 1 and 3.
/// </summary>
public static void ParseStructArrayArray_SSvBattleSkitInfo(Dictionary<string, object> dictionary, string stName, ref SSvBattleSkitInfo[][] target, ref StringBuilder stringBuilder) {
if (dictionary.ContainsKey(stName)) {
List<object> tempArrayArray = (List<object>)dictionary[stName];
target = new SSvBattleSkitInfo[tempArrayArray.Count][];
int index = 0;
foreach (List<object> tempArray in tempArrayArray) {
target[index] = new SSvBattleSkitInfo[tempArray.Count];
int tempIndex = 0;
foreach (object currentValue in tempArray) {
target[index][tempIndex] = new SSvBattleSkitInfo();
Dictionary<string, object> childDictionary = (Dictionary<string, object>) currentValue;
ParseStruct_SSvBattleSkitInfo_Core(childDictionary, ref target[index][tempIndex], ref stringBuilder);
tempIndex++;
}
index++;
}
}else {
stringBuilder.AppendLine("convert error " + stName);
}
}
/// <summary>
/// Combines three kinds of read: the int first_field_id, a single nested record under skit, and the
/// info array. The array helper runs ParseStruct_SSvBattleSkitInfo_Core on each entry.
/// </summary>
private static void ParseStruct_SSvBattleSkit_Core(Dictionary<string, object> dictionary, ref SSvBattleSkit target, ref StringBuilder stringBuilder) {

ParseInt(dictionary, "first_field_id", ref target.first_field_id, ref stringBuilder);

// skit is looked up inside this record's own dictionary, so the data must nest it one level below
// the battle skit.
ParseStruct_SSvSkit(dictionary, "skit", ref target.skit, ref stringBuilder);

ParseStructArray_SSvBattleSkitInfo(dictionary, "info", ref target.info, ref stringBuilder);
}
/// <summary>
/// One call can log several lines: one for a missing stName here, plus any from the info reader and
/// the other helpers inside Core.
/// </summary>
public static void ParseStruct_SSvBattleSkit(Dictionary<string, object> dictionary, string stName, ref SSvBattleSkit target, ref StringBuilder stringBuilder) {
if (dictionary.ContainsKey(stName)) {
target = new SSvBattleSkit();
Dictionary<string, object> childDictionary = (Dictionary<string, object>) dictionary[stName];
ParseStruct_SSvBattleSkit_Core(childDictionary, ref target, ref stringBuilder);
}else {
stringBuilder.AppendLine("convert error " + stName);
}
}
/// <summary>
/// Each array element gets its own nested skit and info array, read from that element's dictionary
/// alone.
/// </summary>
public static void ParseStructArray_SSvBattleSkit(Dictionary<string, object> dictionary, string stName, ref SSvBattleSkit[] target, ref StringBuilder stringBuilder) {
if (dictionary.ContainsKey(stName)) {
List<object> tempArray = (List<object>)dictionary[stName];
target = new SSvBattleSkit[tempArray.Count];
int index = 0;
foreach (object currentValue in tempArray) {
target[index] = new SSvBattleSkit();
Dictionary<string, object> childDictionary = (Dictionary<string, object>) currentValue;
ParseStruct_SSvBattleSkit_Core(childDictionary, ref target[index], ref stringBuilder);
index++;
}
}else {
stringBuilder.AppendLine("convert error " + stName);
}
}
/// <summary>
/// A two-level jagged result here can contain a third level, since each record carries its own info
/// array.
/// </summary>
public static void ParseStructArrayArray_SSvBattleSkit(Dictionary<string, object> dictionary, string stName, ref SSvBattleSkit[][] target, ref StringBuilder stringBuilder) {
if (dictionary.ContainsKey(stName)) {
List<object> tempArrayArray = (List<object>)dictionary[stName];
target = new SSvBattleSkit[tempArrayArray.Count][];
int index = 0;
foreach (List<object> tempArray in tempArrayArray) {
target[index] = new SSvBattleSkit[tempArray.Count];
int tempIndex = 0;
foreach (object currentValue in tempArray) {
target[index][tempIndex] = new SSvBattleSkit();
Dictionary<string, object> childDictionary = (Dictionary<string, object>) currentValue;
ParseStruct_SSvBattleSkit_Core(childDictionary, ref target[index][tempIndex], ref stringBuilder);
tempIndex++;
}
index++;
}
}else {
stringBuilder.AppendLine("convert error " + stName);
}
}
/// <summary>
/// Reads unit_type and then event_list, which begins a three-level descent. Each event entry is
/// filled by ParseStruct_SSvNPCUnitEventData_Core, which in turn reads event_id and its own
/// info_list array.
/// </summary>
private static void ParseStruct_SSvNPCUnitBaseData_Core(Dictionary<string, object> dictionary, ref SSvNPCUnitBaseData target, ref StringBuilder stringBuilder) {

ParseInt(dictionary, "unit_type", ref target.unit_type, ref stringBuilder);

ParseStructArray_SSvNPCUnitEventData(dictionary, "event_list", ref target.event_list, ref stringBuilder);
}
/// <summary>
/// After this call, target.event_list has been replaced with a new array only if event_list was
/// present in the child; otherwise the fresh record's value remains and an error line is added.
/// </summary>
public static void ParseStruct_SSvNPCUnitBaseData(Dictionary<string, object> dictionary, string stName, ref SSvNPCUnitBaseData target, ref StringBuilder stringBuilder) {
if (dictionary.ContainsKey(stName)) {
target = new SSvNPCUnitBaseData();
Dictionary<string, object> childDictionary = (Dictionary<string, object>) dictionary[stName];
ParseStruct_SSvNPCUnitBaseData_Core(childDictionary, ref target, ref stringBuilder);
}else {
stringBuilder.AppendLine("convert error " + stName);
}
}
/// <summary>
/// With two base records, each holding three events, one call builds two event arrays of length 3
/// and runs the event Core six times, all appending to the same builder.
/// </summary>
public static void ParseStructArray_SSvNPCUnitBaseData(Dictionary<string, object> dictionary, string stName, ref SSvNPCUnitBaseData[] target, ref StringBuilder stringBuilder) {
if (dictionary.ContainsKey(stName)) {
List<object> tempArray = (List<object>)dictionary[stName];
target = new SSvNPCUnitBaseData[tempArray.Count];
int index = 0;
foreach (object currentValue in tempArray) {
target[index] = new SSvNPCUnitBaseData();
Dictionary<string, object> childDictionary = (Dictionary<string, object>) currentValue;
ParseStruct_SSvNPCUnitBaseData_Core(childDictionary, ref target[index], ref stringBuilder);
index++;
}
}else {
stringBuilder.AppendLine("convert error " + stName);
}
}
/// <summary>
/// Cost grows with every nested list, because each record in each row runs the full event and info
/// descent.
/// </summary>
public static void ParseStructArrayArray_SSvNPCUnitBaseData(Dictionary<string, object> dictionary, string stName, ref SSvNPCUnitBaseData[][] target, ref StringBuilder stringBuilder) {
if (dictionary.ContainsKey(stName)) {
List<object> tempArrayArray = (List<object>)dictionary[stName];
target = new SSvNPCUnitBaseData[tempArrayArray.Count][];
int index = 0;
foreach (List<object> tempArray in tempArrayArray) {
target[index] = new SSvNPCUnitBaseData[tempArray.Count];
int tempIndex = 0;
foreach (object currentValue in tempArray) {
target[index][tempIndex] = new SSvNPCUnitBaseData();
Dictionary<string, object> childDictionary = (Dictionary<string, object>) currentValue;
ParseStruct_SSvNPCUnitBaseData_Core(childDictionary, ref target[index][tempIndex], ref stringBuilder);
tempIndex++;
}
index++;
}
}else {
stringBuilder.AppendLine("convert error " + stName);
}
}
/// <summary>
/// Reads event_id and then info_list; info_list is read through ParseStructArray_SSvNPCUnitInfo
/// with the same builder.
/// </summary>
private static void ParseStruct_SSvNPCUnitEventData_Core(Dictionary<string, object> dictionary, ref SSvNPCUnitEventData target, ref StringBuilder stringBuilder) {

ParseInt(dictionary, "event_id", ref target.event_id, ref stringBuilder);

ParseStructArray_SSvNPCUnitInfo(dictionary, "info_list", ref target.info_list, ref stringBuilder);
}
/// <summary>
/// Used directly when a single event sits under a key, rather than inside an event_list array.
/// </summary>
public static void ParseStruct_SSvNPCUnitEventData(Dictionary<string, object> dictionary, string stName, ref SSvNPCUnitEventData target, ref StringBuilder stringBuilder) {
if (dictionary.ContainsKey(stName)) {
target = new SSvNPCUnitEventData();
Dictionary<string, object> childDictionary = (Dictionary<string, object>) dictionary[stName];
ParseStruct_SSvNPCUnitEventData_Core(childDictionary, ref target, ref stringBuilder);
}else {
stringBuilder.AppendLine("convert error " + stName);
}
}
/// <summary>
/// This is the reader that the unit base Core calls with "event_list", so a missing list there logs
/// "convert error event_list".
/// </summary>
public static void ParseStructArray_SSvNPCUnitEventData(Dictionary<string, object> dictionary, string stName, ref SSvNPCUnitEventData[] target, ref StringBuilder stringBuilder) {
if (dictionary.ContainsKey(stName)) {
List<object> tempArray = (List<object>)dictionary[stName];
target = new SSvNPCUnitEventData[tempArray.Count];
int index = 0;
foreach (object currentValue in tempArray) {
target[index] = new SSvNPCUnitEventData();
Dictionary<string, object> childDictionary = (Dictionary<string, object>) currentValue;
ParseStruct_SSvNPCUnitEventData_Core(childDictionary, ref target[index], ref stringBuilder);
index++;
}
}else {
stringBuilder.AppendLine("convert error " + stName);
}
}
/// <summary>
/// As with the other jagged readers, each inner list must hold dictionaries, and each element runs
/// the full event read including its info_list.
/// </summary>
public static void ParseStructArrayArray_SSvNPCUnitEventData(Dictionary<string, object> dictionary, string stName, ref SSvNPCUnitEventData[][] target, ref StringBuilder stringBuilder) {
if (dictionary.ContainsKey(stName)) {
List<object> tempArrayArray = (List<object>)dictionary[stName];
target = new SSvNPCUnitEventData[tempArrayArray.Count][];
int index = 0;
foreach (List<object> tempArray in tempArrayArray) {
target[index] = new SSvNPCUnitEventData[tempArray.Count];
int tempIndex = 0;
foreach (object currentValue in tempArray) {
target[index][tempIndex] = new SSvNPCUnitEventData();
Dictionary<string, object> childDictionary = (Dictionary<string, object>) currentValue;
ParseStruct_SSvNPCUnitEventData_Core(childDictionary, ref target[index][tempIndex], ref stringBuilder);
tempIndex++;
}
index++;
}
}else {
stringBuilder.AppendLine("convert error " + stName);
}
}
/// <summary>
/// Reads seven ints in order: level and unit_num, then need_max_lv and need_total_hp, then
/// view_npc_lv, view_npc_hp and view_npc_num, each through its own ParseInt call.
/// </summary>
private static void ParseStruct_SSvNPCUnitInfo_Core(Dictionary<string, object> dictionary, ref SSvNPCUnitInfo target, ref StringBuilder stringBuilder) {

ParseInt(dictionary, "level", ref target.level, ref stringBuilder);

ParseInt(dictionary, "unit_num", ref target.unit_num, ref stringBuilder);

ParseInt(dictionary, "need_max_lv", ref target.need_max_lv, ref stringBuilder);

ParseInt(dictionary, "need_total_hp", ref target.need_total_hp, ref stringBuilder);

ParseInt(dictionary, "view_npc_lv", ref target.view_npc_lv, ref stringBuilder);

ParseInt(dictionary, "view_npc_hp", ref target.view_npc_hp, ref stringBuilder);

ParseInt(dictionary, "view_npc_num", ref target.view_npc_num, ref stringBuilder);
}
}
