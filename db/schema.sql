-- The election database that ElectionParser reads and writes. Loading it again keeps the rows there.
CREATE TABLE IF NOT EXISTS elc_party (
  ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  prt_name_1 VARCHAR(100),
  prt_name_2 VARCHAR(100),
  prt_name_short_1 VARCHAR(50),
  prt_name_short_2 VARCHAR(50),
  prt_datafeedChar VARCHAR(50) NOT NULL,
  prt_main TINYINT(1) NOT NULL DEFAULT 0,
  prt_leading INT NOT NULL DEFAULT 0,
  prt_date DATE NOT NULL
);

CREATE TABLE IF NOT EXISTS elc_riding (
  ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  rdg_datafeedID INT,
  rdg_ridingname_1 VARCHAR(150),
  rdg_ridingname_2 VARCHAR(150),
  rdg_province_1 VARCHAR(50),
  rdg_province_2 VARCHAR(50),
  rdg_totalpolls INT NOT NULL DEFAULT 0,
  rdg_pollsreporting INT NOT NULL DEFAULT 0,
  rdg_autoupdate TINYINT(1) NOT NULL DEFAULT 1,
  rdg_date DATE NOT NULL
);

CREATE TABLE IF NOT EXISTS elc_candidates (
  ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  cnd_datafeedID INT,
  cnd_lastname VARCHAR(100),
  cnd_firstname VARCHAR(100),
  cnd_incumbent TINYINT(1) NOT NULL DEFAULT 0,
  cnd_ridingID INT NOT NULL,
  cnd_partyID INT NOT NULL,
  cnd_votes INT NOT NULL DEFAULT 0,
  cnd_elected TINYINT(1) NOT NULL DEFAULT 0,
  cnd_date DATE NOT NULL
);

CREATE TABLE IF NOT EXISTS elc_election_date (
  ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  dte_date DATE NOT NULL,
  dte_winning_type VARCHAR(50),
  dte_winning_partyID INT
);

CREATE TABLE IF NOT EXISTS elc_interesting (
  ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY
);

CREATE TABLE IF NOT EXISTS datafeed_report (
  ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  ridingID INT NOT NULL,
  pollsReported INT NOT NULL DEFAULT 0,
  electionDate DATE NOT NULL
);

CREATE TABLE IF NOT EXISTS datafeed_report_candidate (
  ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  datafeed_reportID INT NOT NULL,
  candidateID INT NOT NULL,
  votes INT NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS party_total (
  ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  electionDate DATE NOT NULL
);

CREATE TABLE IF NOT EXISTS smc_preferences (
  groupname VARCHAR(50) NOT NULL,
  keyname VARCHAR(100) NOT NULL,
  keyvalue VARCHAR(255),
  PRIMARY KEY (groupname, keyname)
);

INSERT IGNORE INTO smc_preferences (groupname, keyname, keyvalue) VALUES ('Elector', 'ElectionsAutomatedParties', 'True');
