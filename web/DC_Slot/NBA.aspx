{
 "Result": {"Result": 0},
 "NBA": [
  {"Desc": "Final", "TeamA_Name": "HAW", "TeamA_Score": 101, "TeamB_Name": "OWL", "TeamB_Score": 99} ]
}
