{"Result": 0}
