{
 "Result": {"Result": 0},
 "Tops": [
  {"Rank": 1, "RankName": "", "PlayerID": 7, "NickName": "Alice", "Lv": 9, "Value": 5000, "IconID": 0, "FBID": "", "RankStatus": 1},
  {"Rank": 2, "RankName": "", "PlayerID": 1, "NickName": "Tester", "Lv": 1, "Value": 3000, "IconID": 0, "FBID": "", "RankStatus": 2} ]
}
