CREATE TABLE Users (
    Username TEXT NOT NULL,
    ApplicationName TEXT NOT NULL,
    Password TEXT NOT NULL,
    IsApproved INTEGER NOT NULL,
    IsLockedOut INTEGER NOT NULL,
    LastLoginDate DATETIME
);
INSERT INTO Users (Username, ApplicationName, Password, IsApproved, IsLockedOut)
VALUES ('admin', '/', 'admin2014', 1, 0);
