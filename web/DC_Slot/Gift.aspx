{
 "Result": {"Result": 0},
 "Gift": [
  {"RowID": 7, "PlayerID": 1, "SendID": 2, "MemoID": 0, "ItemID": 101, "ItemNum": 5, "StartTime": 0, "EndTime": 0} ]
}
