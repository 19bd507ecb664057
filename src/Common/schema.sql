-- The queue database that the BFL classes read and write (MariaDB).

-- One record per patient visit. StateID: 0 not checked in, 1 queuing, 2 passed,
-- 5 in treatment, 6 finished, 7 other. QueueOrder orders the queuing records of a department;
-- PrintQueueNO is the number on the ticket, counted per department.
CREATE TABLE IF NOT EXISTS queue (
    SerialNumber   VARCHAR(32)  NOT NULL PRIMARY KEY,
    PatiInfoID     VARCHAR(64)  NOT NULL,
    PatiInfoName   VARCHAR(64),
    DepartmentID   VARCHAR(32)  NOT NULL,
    DepartmentName VARCHAR(64),
    RoomName       VARCHAR(64),
    DoctorName     VARCHAR(64),
    StateID        INT          NOT NULL DEFAULT 0,
    QueueOrder     INT          NOT NULL DEFAULT 0,
    PrintQueueNO   INT,
    RsrctypeID     VARCHAR(32),
    QueueOrderType VARCHAR(32),
    KEY ix_queue_card (PatiInfoID),
    KEY ix_queue_dep (DepartmentID, StateID, QueueOrder)
) DEFAULT CHARSET = utf8mb4;

-- The HIS intermediate table: HIS writes its message for a record after the check-in notice.
CREATE TABLE IF NOT EXISTS his_queue (
    SerialNumber VARCHAR(32) NOT NULL PRIMARY KEY,
    Msg          VARCHAR(255)
) DEFAULT CHARSET = utf8mb4;

-- What a special-field ticket prints for a record.
CREATE TABLE IF NOT EXISTS queue_print (
    SerialNumber   VARCHAR(32) NOT NULL PRIMARY KEY,
    Drugname       VARCHAR(128),
    Diagnosis      VARCHAR(128),
    Totalnumber    VARCHAR(16),
    Executiontimes VARCHAR(16),
    PATIID         VARCHAR(64)
) DEFAULT CHARSET = utf8mb4;

-- The patients the take-number kiosk finds by card number.
CREATE TABLE IF NOT EXISTS data_exchange_pati (
    PatiID   VARCHAR(64) NOT NULL PRIMARY KEY,
    PatiName VARCHAR(64),
    CardNo   VARCHAR(64) NOT NULL,
    KEY ix_pati_card (CardNo)
) DEFAULT CHARSET = utf8mb4;

-- Pharmacy patients waiting to be called (Called 0) and called (Called 1).
CREATE TABLE IF NOT EXISTS drug_state (
    PatiId VARCHAR(64) NOT NULL,
    RoomId VARCHAR(32),
    Called TINYINT     NOT NULL DEFAULT 0,
    KEY ix_drug_called (Called)
) DEFAULT CHARSET = utf8mb4;
