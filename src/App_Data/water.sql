CREATE TABLE city(cityid INTEGER PRIMARY KEY, cityname TEXT NOT NULL);
INSERT INTO city(cityname) VALUES('Ahmedabad'),('Surat'),('Vadodara'),('Rajkot');
CREATE TABLE reg(reg_id INTEGER PRIMARY KEY, reg_fname TEXT, reg_lname TEXT, reg_uname TEXT UNIQUE NOT NULL,
  reg_pass TEXT NOT NULL, reg_age INTEGER, reg_date TEXT DEFAULT CURRENT_DATE, reg_email TEXT, reg_cno INTEGER,
  reg_add TEXT, reg_pin INTEGER, reg_cityid INTEGER REFERENCES city, reg_img TEXT DEFAULT '~/images/default.png');
CREATE TABLE connection(ono INTEGER PRIMARY KEY, reg_id INTEGER REFERENCES reg, con_type TEXT,
  con_date TEXT DEFAULT CURRENT_DATE, con_status TEXT DEFAULT 'PENDING');
CREATE TABLE complaint(ono INTEGER PRIMARY KEY, reg_id INTEGER REFERENCES reg, cmp_subject TEXT, cmp_detail TEXT,
  cmp_date TEXT DEFAULT CURRENT_DATE, cmp_status TEXT DEFAULT 'PENDING');
