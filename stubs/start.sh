#!/bin/sh
# Stand-in for the SQL Server dbserver.example: a PostgreSQL server on 127.0.0.1
# holding AdventureWorks' Production.Product, made anew at each start.
set -e
cd /tmp
bin=$(ls -d /usr/lib/postgresql/*/bin | tail -1)
data=/tmp/adventureworks-pg
su postgres -c "$bin/pg_ctl -D $data stop" 2>/dev/null || true
rm -rf $data
su postgres -c "$bin/initdb -A trust -U root -D $data >/dev/null"
su postgres -c "$bin/pg_ctl -D $data -o '-c listen_addresses=127.0.0.1 -k /tmp' -l $data/log -w start"
psql -h 127.0.0.1 -d postgres -c 'CREATE DATABASE "AdventureWorks"'
psql -h 127.0.0.1 -d AdventureWorks <<'SQL'
CREATE SCHEMA Production;
CREATE TABLE Production.Product (ProductID int PRIMARY KEY, Name text, ProductNumber text);
INSERT INTO Production.Product VALUES
(1, 'Adjustable Race', 'AR-5381'), (2, 'Bearing Ball', 'BA-8327'),
(3, 'BB Ball Bearing', 'BE-2349'), (4, 'Headset Ball Bearings', 'BE-2908'),
(316, 'Blade', 'BL-2036'), (317, 'LL Crankarm', 'CA-5965'),
(318, 'ML Crankarm', 'CA-6738'), (319, 'HL Crankarm', 'CA-7457'),
(320, 'Chainring Bolts', 'CB-2903'), (321, 'Chainring Nut', 'CN-6137'),
(322, 'Chainring', 'CR-7833'), (323, 'Crown Race', 'CR-9981');
SQL
