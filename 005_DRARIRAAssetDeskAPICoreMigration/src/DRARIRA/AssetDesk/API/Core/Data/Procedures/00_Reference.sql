-- The reference rows that the forms pick from, written once on a new database (a table that holds rows is left as it
-- is). Countries by their ISO key (the options' "DEU"); id 7 is the default country that the location and building
-- services give an address without one. Currencies with "EUR", the default currency.
INSERT INTO "Country"("CountryID", "CountryKey", "CountryName", "LastUpdate")
SELECT v.*, localtimestamp FROM (VALUES (1, 'AUT', 'Austria'), (2, 'BEL', 'Belgium'), (3, 'BGR', 'Bulgaria'),
    (4, 'CHE', 'Switzerland'), (5, 'CYP', 'Cyprus'), (6, 'CZE', 'Czechia'), (7, 'DEU', 'Germany'), (8, 'DNK', 'Denmark'),
    (9, 'ESP', 'Spain'), (10, 'EST', 'Estonia'), (11, 'FIN', 'Finland'), (12, 'FRA', 'France'), (13, 'GBR', 'United Kingdom'),
    (14, 'GRC', 'Greece'), (15, 'HRV', 'Croatia'), (16, 'HUN', 'Hungary'), (17, 'IRL', 'Ireland'), (18, 'ITA', 'Italy'),
    (19, 'LTU', 'Lithuania'), (20, 'LUX', 'Luxembourg'), (21, 'LVA', 'Latvia'), (22, 'MLT', 'Malta'), (23, 'NLD', 'Netherlands'),
    (24, 'NOR', 'Norway'), (25, 'POL', 'Poland'), (26, 'PRT', 'Portugal'), (27, 'ROU', 'Romania'), (28, 'SVK', 'Slovakia'),
    (29, 'SVN', 'Slovenia'), (30, 'SWE', 'Sweden'), (31, 'USA', 'United States'), (32, 'CAN', 'Canada'), (33, 'CHN', 'China'),
    (34, 'JPN', 'Japan')) v
WHERE NOT EXISTS (SELECT 1 FROM "Country");

INSERT INTO "Currency"("CurrencyID", "CurrencyKey", "CurrencyName", "LastUpdate")
SELECT v.*, localtimestamp FROM (VALUES (1, 'EUR', 'Euro'), (2, 'CHF', 'Swiss franc'), (3, 'GBP', 'Pound sterling'),
    (4, 'DKK', 'Danish krone'), (5, 'SEK', 'Swedish krona'), (6, 'NOK', 'Norwegian krone'), (7, 'PLN', 'Polish zloty'),
    (8, 'CZK', 'Czech koruna'), (9, 'HUF', 'Hungarian forint'), (10, 'RON', 'Romanian leu'), (11, 'BGN', 'Bulgarian lev'),
    (12, 'USD', 'US dollar'), (13, 'CAD', 'Canadian dollar'), (14, 'CNY', 'Chinese yuan'), (15, 'JPY', 'Japanese yen')) v
WHERE NOT EXISTS (SELECT 1 FROM "Currency");

-- New rows stored by the API take the ids after these.
SELECT setval(pg_get_serial_sequence('"Country"', 'CountryID'), max("CountryID")) FROM "Country";
SELECT setval(pg_get_serial_sequence('"Currency"', 'CurrencyID'), max("CurrencyID")) FROM "Currency";
